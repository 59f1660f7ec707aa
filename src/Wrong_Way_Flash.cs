using UnityEngine;

/// <summary>
/// Flashes the information text's colour while InfoText_Animation holds a message on screen, and
/// puts the colour back when switched off.
/// </summary>
public class Wrong_Way_Flash : MonoBehaviour {
	public Color Flash_Color = Color.red;
	public float Flash_Speed = 4;
	Color Normal_Color;
	float Flash_Time;

	void OnEnable () {
		Normal_Color = renderer.material.color;
		Flash_Time = 0;
	}
	void Update () {
		Flash_Time += Time.deltaTime;
		renderer.material.color = Color.Lerp(Normal_Color, Flash_Color, Mathf.PingPong(Flash_Time * Flash_Speed, 1));
	}
	void OnDisable () {
		renderer.material.color = Normal_Color;
	}
}
