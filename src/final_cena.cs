/*
 * Handles the retry and menu buttons: a click is raycast into the scene, and a hit on a tagged
 * object plays the loading animation and a sound. After 0.9 seconds a scene name is sent to
 * sceneLoader. Retry rebuilds that name from the stored fase number and view choice.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class final_cena : MonoBehaviour {
		public GameObject telaLoading;
		public AudioClip motoSom;
		public GameObject sceneLoader;
		
		public virtual void  Start (){
		// Resets the shared bateu key to false for the next run.
		PlayerPrefs.SetString(("bateu"),("false"));
	}
		public virtual void  Update (){
		if (Input.GetMouseButtonDown(0)){
			var h = new RaycastHit();
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out h)){
				if (h.transform.tag == ("retry")){
					telaLoading.animation.Play();
					audio.PlayOneShot(motoSom);
					StartCoroutine("fases"	);
				}
				if (h.transform.tag == ("menu")){
					telaLoading.animation.Play();
					audio.PlayOneShot(motoSom);
					StartCoroutine("menus"	);
				}
			}
		}
	}
		/// <summary>
		/// Picks the scene from fase 1 to 3 and view longe, perto or fps; for example fase 2 with
		/// view fps loads fase2_fps. Any other pair loads nothing.
		/// </summary>
		public virtual IEnumerator fases (){
		yield return new WaitForSeconds(0.9f);
		if (PlayerPrefs.GetInt(("fase"))==1){
			if (PlayerPrefs.GetString(("view"))==("longe"))
				carregarFase(("fase1_longe"));
			if (PlayerPrefs.GetString(("view"))==("perto"))
				carregarFase(("fase1_pertoo"));
			if (PlayerPrefs.GetString(("view"))==("fps"))
				carregarFase(("fase1_fps"));
		}
		if (PlayerPrefs.GetInt(("fase"))==2){
			if (PlayerPrefs.GetString(("view"))==("longe"))
				carregarFase(("fase2_longe"));
			if (PlayerPrefs.GetString(("view"))==("perto"))
				carregarFase(("fase2_perto"));
			if (PlayerPrefs.GetString(("view"))==("fps"))
				carregarFase(("fase2_fps"));
		}
		if (PlayerPrefs.GetInt(("fase"))==3){
			if (PlayerPrefs.GetString(("view"))==("longe"))
				carregarFase(("fase3_longe"));
			if (PlayerPrefs.GetString(("view"))==("perto"))
				carregarFase(("fase3_perto"));
			if (PlayerPrefs.GetString(("view"))==("fps"))
				carregarFase(("fase3_fps"));
		}
	}
		public virtual IEnumerator menus (){
		yield return new WaitForSeconds(0.9f);
		carregarFase(("escolha"));
	}
		public virtual  void  carregarFase ( string nome  ){
		// With DontRequireReceiver, nothing happens and no error is raised if sceneLoader has no
		// CarregarFase method.
		sceneLoader.SendMessage("CarregarFase",nome,SendMessageOptions.DontRequireReceiver);
	}
		public virtual void Main (){}
}
