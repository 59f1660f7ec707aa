/*
 * Declares an empty File class with no members in LegacySystem.IO.
 */
using System.IO;

namespace LegacySystem.IO
{
	public class File
	{
	}
}
