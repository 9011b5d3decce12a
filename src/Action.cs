using UnityEngine;

/// <summary>Classe de AÁ„o atÙmica, para as coisas que podem ser executadas nos objetos</summary>
public abstract class Action : MonoBehaviour
{	
	/// <summary>MÈtodo que executa esta aÁ„o. Caso a aÁ„o for instant‚nea, o retorno deste mÈtodo deve ser o booleano
	///  <c>true</c>. Caso seja uma aÁ„o continua (enquanto o outro objeto colide com o objeto atual), o retorno deve 
	///  ser falso.</summary>
	///  <param name="other">GameObject sobre o qual a aÁ„o È executada.</param>
	public virtual bool ExecuteAction (GameObject other) {
		// Default does nothing and returns true, so callers treat the action as instantaneous and
		// finished.
		return true;
	}
}
