using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Prints what a screen would show: the active screens with their texts, and in the gameplay the
	/// boat, the aim and each live enemy with the drag that would put it under the crosshair.
	/// </summary>
	public static class Display
	{
		public static void Show()
		{
			Console.WriteLine("== " + Engine.SceneName + ", " + Time.time.ToString("F1") + " s" + (Time.timeScale != 1 ? ", slow motion" : "") + " ==");
			foreach (GameObject screen in Scenes.Screens)
				Tree(screen, "");
			PlayerScript player = UnityEngine.Object.FindObjectOfType<PlayerScript>();
			if (player == null)
				return;
			MouseLook look = player.controlScript;
			Vector3 aim = look.transform.localEulerAngles;
			Console.WriteLine(string.Format("boat health {0:F0}, aim yaw {1:F1} pitch {2:F1}, rounds fired {3}", Mathf.Max(player.getHealth(), 0), Signed(aim.y), -Signed(aim.x), Constants.Bullet_Fired));
			foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("enemy"))
			{
				BaseSharkScript shark = enemy.GetComponent<BaseSharkScript>();
				Vector2 turn = Turn(look, enemy.transform.position);
				Vector2 drag = turn * (1 / DegreesPerPixel(look));
				Console.WriteLine(string.Format("{0} ({1}) {2:F1} m, bearing {3:F1} elevation {4:F1} from the aim (drag {5:F2} {6:F2}){7}",
					enemy.name.Replace("(Clone)", ""), shark.sharkModel.activeSelf ? "shark" : "crocodile",
					Vector3.Distance(enemy.transform.position, player.transform.position), turn.x, turn.y, drag.x, drag.y,
					shark.healthScript.enabled ? string.Format(", health bar {0:F0}%", shark.healthScript.bar.localScale.x * 100) : ""));
			}
		}

		/// <summary>
		/// The turn, in degrees of yaw and of pitch up, from the aim to the point.
		/// </summary>
		static Vector2 Turn(MouseLook look, Vector3 point)
		{
			Vector3 d = point - look.transform.position;
			Vector3 aim = look.transform.localEulerAngles;
			return new Vector2(Mathf.DeltaAngle(aim.y, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg),
				Mathf.Atan2(d.y, Mathf.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg + Signed(aim.x));
		}

		/// <summary>
		/// The drag that turns the aim onto the point.
		/// </summary>
		public static Vector2 DragTo(MouseLook look, Vector3 point)
		{
			return Turn(look, point) * (1 / DegreesPerPixel(look));
		}

		/// <summary>
		/// MouseLook turns a pixel of drag by the frame's time times its sensitivity.
		/// </summary>
		static float DegreesPerPixel(MouseLook look)
		{
			return Program.FRAME * Time.timeScale * (Time.timeScale == 0.1f ? 12 : 1) * look.sensitivity;
		}

		static float Signed(float angle)
		{
			return angle > 180 ? angle - 360 : angle;
		}

		/// <summary>
		/// One line an active object, with its text; plain leaves are listed on their parent's line,
		/// marked locked when their collider is off and current when their sprite is hidden.
		/// </summary>
		static void Tree(GameObject go, string indent)
		{
			if (!go.activeInHierarchy)
				return;
			List<string> leaves = new List<string>();
			List<GameObject> branches = new List<GameObject>();
			foreach (Transform child in go.transform)
			{
				GameObject c = child.gameObject;
				if (!c.activeSelf)
					continue;
				if (c.transform.childCount == 0 && c.GetComponent<TextMesh>() == null)
					leaves.Add(c.name + (c.collider != null && !c.collider.enabled ? "(locked)" : "") + (c.GetComponent<tk2dSprite>() != null && c.GetComponent<tk2dSprite>().color.a == 0 ? "(current)" : ""));
				else
					branches.Add(c);
			}
			TextMesh text = go.GetComponent<TextMesh>();
			Console.WriteLine(indent + go.name + (text != null ? ": " + text.text : "") + (leaves.Count > 0 ? "  [" + string.Join(" ", leaves) + "]" : ""));
			foreach (GameObject branch in branches)
				Tree(branch, indent + "  ");
		}
	}
}
