using UnityEngine;
	
/// <summary>
/// An empty menu name keeps this component out of the Add Component menu.
/// </summary>
[AddComponentMenu("")]
public class DialogueSystem : MonoBehaviour {
	
	// Esse prefab permite que a gente possa criar bal√µes sempre que queremos
	public GameObject balloonPrefab;

	/// <summary>GameObject balloonPrefab permite a cria√ß√£o de bal√µes para mostrar dialogos. 
	/// O objeto que recebe este script tambem recebe um bal√£o. Para configurar o bal√£o
	/// de diferentes maneiras, utilize a fun√ß√£o GameObject Setup()
	/// <param name="dialogueString">string com o texto dos di√°logos</param>
	/// <param name="usingButton">booleano que diz se o di√°logo precisa ou n√£o de um bot√£o. Se for true, o di√°logo n√£o desaparece com o tempo.</param>
	/// <param name="button">keycode do bot√£o, caso esteja usando um bot√£o</param>
	/// <param name="timeToDisappear">Float com o tempo que o di√°logo fica na tela</param>
	/// <param name="backgroundC">cor do balao</param>
	/// <param name="textC">cor do texto</param>
	/// <param name="targetObj">objeto a ser seguido pelo di√°logo. Se for nulo, seguir√° o objeto que recebeu este script</param>
	///</summary>
	public BalloonScript CreateBalloon(string dialogueString,bool usingButton,KeyCode button, float timeToDisappear, Color backgroundC, Color textC, Transform targetObj = null) {
		// Needs balloonPrefab set and carrying a BalloonScript, otherwise this line or Setup
		// throws.
		var balloon = Instantiate(balloonPrefab).GetComponent<BalloonScript>();
		// Passing false keeps the prefab's local position, rotation and scale, so the balloon is
		// placed relative to this object.
		balloon.transform.SetParent(gameObject.transform, false);
		balloon.Setup(dialogueString, usingButton, button, timeToDisappear, backgroundC, textC, targetObj );
		return balloon;
	}
}
