/*
 * When an object tagged jogador enters the trigger, switches from cameraC to camera2, which Start
 * hides, stops cameraC's audio and plays the fim clip once.
 */
using UnityEngine;
[System.Serializable]
public class fimGame : MonoBehaviour {
		public GameObject cameraC;
		public GameObject camera2;
		public AudioClip fim;
		
		public virtual void  Start (){
		camera2.active = false;
	}
		public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.tag == ("jogador")){
			cameraC.active = false;
			cameraC.audio.Stop();
			camera2.active = true;
			audio.PlayOneShot(fim);
		}
	}
		public virtual void Main (){}
}
