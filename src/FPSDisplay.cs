/*
 * Each frame updates a smoothed frame time, and each GUI pass draws it as milliseconds and frames
 * per second in a white label.
 */
using UnityEngine;


public class FPSDisplay : MonoBehaviour
{

  float deltaTime = 0.1f;

  void Update ()
  {
      // Moves the average 10% toward the latest frame time, e.g. 0.1 and a 0.02 frame give 0.092.
      deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
  }

  void OnGUI ()
  {
      int w = Screen.width, h = Screen.height;

      GUIStyle style = new GUIStyle ();

      Rect rect = new Rect (128, 128, w, h * 2 / 100);
      style.alignment = TextAnchor.UpperLeft;
      // Font size follows screen height: 4%.
      style.fontSize = h * 4 / 100;
      style.normal.textColor = new Color (1, 1, 1.0f, 1);
      float msec = deltaTime * 1000.0f;
      float fps = 1.0f / deltaTime;
      string text = string.Format ("{0:0.0} ms ({1:0.} fps)", msec, fps);
      GUI.Label (rect, text, style);
  }
}
