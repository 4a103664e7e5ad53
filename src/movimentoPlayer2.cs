/*
 * Each physics step lowers movimentoZ by 0.2 and writes it to z, so at 50 steps a second the
 * object moves 10 units a second along negative z.
 */
using UnityEngine;
[System.Serializable]
public class movimentoPlayer2 : MonoBehaviour {
		public float movimentoZ;
		public float speed;
		
		public virtual void  FixedUpdate (){
		movimentoZ = movimentoZ-0.2f;
		var newPosition = transform.position;
		newPosition.z = movimentoZ;
		transform.position = newPosition;
	}
		public virtual void Main (){}
}
