/*
 * Draws fadeTexture across the whole screen in OnGUI, with an alpha that starts at 0, climbs each
 * call and is clamped at 1.
 */
using UnityEngine;
[System.Serializable]
public class fade : MonoBehaviour {
		public Texture2D fadeTexture;
		public float fadeSpeed	;
		public int drawDepth; 
		private float alpha;
		private int fadeDir ;
		
		public fade()
		{
			fadeSpeed = 0.2f;
			drawDepth = -1000; 
			fadeDir = -1	;
		}
		
		public virtual void  OnGUI (){
		// With fadeDir at -1 the subtraction adds fadeSpeed per second, so at 0.2 the texture is
		// fully opaque after five seconds.
		alpha -= fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha); 
		Color newColor = GUI.color;
		newColor.a = alpha;
		GUI.color = newColor;
		GUI.depth = drawDepth; 
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fadeTexture);
	}
		public virtual void Main (){}
}
