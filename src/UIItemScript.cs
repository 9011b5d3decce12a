using UnityEngine.UI;
using UnityEngine;

[AddComponentMenu("")]
//Componente para organizar a interface dos itens no invent·rio do jogador
public class UIItemScript : MonoBehaviour
{
    public Image resourceIcon;
    public Text resourceAmount;

    /// <summary>
    /// Writes n as decimal text; a negative count shows its minus sign.
    /// </summary>
    public void ShowNumber(int n)
    {
        resourceAmount.text = n.ToString();
    }

    public void DisplayIcon(Sprite s)
    {
        resourceIcon.sprite = s;
    }
}
