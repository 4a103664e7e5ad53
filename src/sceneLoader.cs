/*
 * Hands a scene name to Application.LoadLevel; Main does nothing.
 */
using UnityEngine;
[System.Serializable]
public class sceneLoader : MonoBehaviour {
		
		public virtual  void  CarregarFase ( string nome  ){
		Application.LoadLevel(nome);
	}
		public virtual void Main (){}
}
