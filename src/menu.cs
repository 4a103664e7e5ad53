/*
 * Runs the main menu: half a second after Start it shows the propaganda panel, and each click is
 * raycast into the scene and acted on by the tag it hits.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class menu : MonoBehaviour {
		public GameObject fade;
		public GameObject propaganda;
		
		public virtual void  Start (){
		StartCoroutine("inicia"	);
	}
		public virtual void  Update (){
		if (Input.GetMouseButtonDown(0)){
			var h = new RaycastHit();
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray,out h)){
				if (h.transform.tag == ("play"))
					StartCoroutine("fadeT"	);
				if (h.transform.tag == ("carparking"))
					StartCoroutine("selecionaProp"	);
				if (h.transform.tag == ("fecha"))
					propaganda.gameObject.SetActive(false);
			}
		}
	}
		public virtual IEnumerator fadeT (){
		// Spawns the fade object at this menu's position, then waits two seconds before loading
		// menuEscolha.
		Instantiate(fade,transform.position,transform.rotation);
		yield return new WaitForSeconds(2 );
		Application.LoadLevel(("menuEscolha"));
	}
		public virtual IEnumerator inicia (){
		yield return new WaitForSeconds(0.5f);
		propaganda.gameObject.SetActive(true);
	}
		public virtual IEnumerator selecionaProp (){
		// Opens a store page, then hides the panel one second later.
		Application.OpenURL(("market://details?id=com.norlador.rally.racing"));
		yield return new WaitForSeconds(1 );
		propaganda.gameObject.SetActive(false);
	}
		public virtual void Main (){}
}
