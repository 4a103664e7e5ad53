/*
 * Picks a number from 1 to 149 at Start and loads menu1, menu2 or menu3 by its range; Update
 * repeats the load call each frame until the level changes.
 */
using UnityEngine;
[System.Serializable]
public class intro : MonoBehaviour {
		public int escolhaFase;
		
		public virtual void  Start (){
		escolhaFase = Random.Range(1,150);
	}
		public virtual void  Update (){
		if (escolhaFase<=50)
			Application.LoadLevel(("menu1"));
		if (escolhaFase>=51&&escolhaFase<=100)
			Application.LoadLevel(("menu2"));
		if (escolhaFase>=101&&escolhaFase<=150)
			Application.LoadLevel(("menu3"));
	}
		public virtual void Main (){}
}
