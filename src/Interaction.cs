/*
 * Handles the player's interactions with tables and the potato cart. Trigger enter and exit
 * remember the table or cart currently in reach. Update checks the E key each frame against both,
 * so one press can place an umbrella and take potatoes in the same frame. Umbrellas come from a
 * limited stock that IGotAPowerUp raises by one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Interaction : MonoBehaviour
{
    [Header("GameController")]
    public GameObject myGameController;

    [Header("Sobre os guarda-sois")]
    public int numeroDeGuardaSois = 2;

    public bool noRaioDaMesa;
    /// <summary>
    /// Only one table is held: entering a second replaces it, and leaving either one clears it.
    /// </summary>
    GameObject mesa;

    [Header("Sobre as Batatas")]
    public int numberOfPotatos = 5;
    public int maxNumberOfPotatos = 10;

    [Header("Carrinho")]
    public bool noRaioDoCarrinho;
    GameObject carrinho;

    [Header("Animation Related")]
    public Image potatoIncreasedFeedbackAnimation;

    void Start()
    {
        if (myGameController == null)
        {
            myGameController = GameObject.FindGameObjectWithTag("MyGameController");
        }
    }


    void Update()
    {
        PutRemoveUmblera();
        PegarBatataDoCarrinho();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Mesa")
        {
            noRaioDaMesa = true;
            mesa = other.gameObject;
        }

        if (other.tag == "Carrinho")
        {
            noRaioDoCarrinho = true;
            carrinho = other.gameObject;
            Debug.Log("Entrou");
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Mesa")
        {
            noRaioDaMesa = false;
            mesa = null;
        }

        if (other.tag == "Carrinho")
        {
            noRaioDoCarrinho = false;
            carrinho = null;
            Debug.Log("Saiu");
        }
    }
    public void PutRemoveUmblera()
    {
        // noRaioDaMesa is checked before mesa is used, so the reference is only read while inside
        // a table's trigger.
        if (Input.GetKeyDown(KeyCode.E) && noRaioDaMesa == true && mesa.GetComponent<GuardaSol>().comGuardaSol == false && numeroDeGuardaSois >= 1)
        {
            mesa.GetComponent<GuardaSol>().PutUmbrela();
            numeroDeGuardaSois -= 1;
        }
    }

    public void PegarBatataDoCarrinho()
    {
        if(noRaioDoCarrinho == true && Input.GetKeyDown(KeyCode.E) && carrinho.GetComponent<Carrinho>().numberOfPotatosInCart > 0 && numberOfPotatos < maxNumberOfPotatos)
        {
            // Number of potatoes used to complete player inventory;
            int usedPotatoes = Mathf.Min(maxNumberOfPotatos - numberOfPotatos, carrinho.GetComponent<Carrinho>().numberOfPotatosInCart);
            // For example, holding 5 of 10 with 8 in the cart takes 5, leaving the cart with 3 and
            // the player at 10.
            carrinho.GetComponent<Carrinho>().numberOfPotatosInCart = carrinho.GetComponent<Carrinho>().numberOfPotatosInCart - usedPotatoes;
            numberOfPotatos = numberOfPotatos + usedPotatoes;

            carrinho.GetComponentInChildren<Animator>().Play("CarrinhoAbrindo");
            Debug.Log("Pegou batatas");

            // Play potato feedback animation
            potatoIncreasedFeedbackAnimation.GetComponent<Animator>().Play("PotatoIncreasedFeedBack");
            carrinho.GetComponent<Carrinho>().PlayCarrinhoSoumd();
        }
    }

    public void Ultimate()
    {
        // GetKeyDown is only true in the frame Q is pressed, so this only fires when called from
        // per-frame code.
        if (myGameController.GetComponent<MyGameController>().progressToUlt >= 1 && Input.GetKeyDown(KeyCode.Q))
        {
            myGameController.GetComponent<MyGameController>().progressToUlt = 0;
        }
    }

    public void IGotAPowerUp()
    {
        numeroDeGuardaSois += 1;
    }


}
