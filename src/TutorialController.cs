using TMPro;
using UnityEngine;

/// <summary>
/// Walks through the tutorial with etapa. Step 0 waits for Left, 1 for Right, 2 for E while
/// Interaction.noRaioDaMesa is true, 3 for E while noRaioDoCarrinho is true, and 4 for Space. Step
/// 5 hides the panel, restarts every spawner and sets tutorialEnded, which MyGameController waits
/// for. The blocks run in order within one frame, so a step's button and text appear on the same
/// frame the previous step finishes.
/// </summary>
public class TutorialController : MonoBehaviour
{
    public GameObject[] buttons; //1 Esq, 2 Dir , 3 Espaço
    public int etapa;


    [Header("Buttons")]
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject spaceButton;
    public GameObject mesaButton;
    public GameObject carButton;

    [Header("Game")]
    public GameObject player;
    public bool tutorialEnded;

    [Header("Spawners")]
    public GameObject[] spawners;

    [Header("Text Panel")]
    public TextMeshProUGUI tutorialPanelText;
    public GameObject tutorialPanel;

    private void Update()
    {


        if (Input.GetKeyDown(KeyCode.LeftArrow) && etapa == 0)
        {
            leftButton.SetActive(false);
            etapa = 1;
        }

        if (etapa == 1)
        {

            rightButton.SetActive(true);

            tutorialPanelText.text = "Use a seta da direita para se mover para a direita!";


            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                rightButton.SetActive(false);
                etapa = 2;
            }
        }

        if (etapa == 2)
        {
            mesaButton.SetActive(true);
            tutorialPanelText.text = "Aperte 'e' na mesa para por um guarda-sol. O guarda-sol previne que as gaivotas peguem sua batata!";

            if (player.GetComponent<Interaction>().noRaioDaMesa)
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    mesaButton.SetActive(false);
                    etapa = 3;
                }


            }
        }

        if (etapa == 3)
        {
            carButton.SetActive(true);

            tutorialPanelText.text = "Aperte 'e' no carrinho para recarregar suas batatas! Lembre-se de olhar para o indicador de batatas na parte de baixo";

            if (player.GetComponent<Interaction>().noRaioDoCarrinho)
            {
                if (Input.GetKeyDown(KeyCode.E))
                {
                    carButton.SetActive(false);
                    etapa = 4;
                }


            }
        }

        if (etapa == 4)
        {
            spaceButton.SetActive(true);

            tutorialPanelText.text = "Agora precione espaço para tacar batatas e afastar as gaivotas! Boa sorte";

            if (Input.GetKeyDown(KeyCode.Space))
            {
                spaceButton.SetActive(false);
                etapa = 5;
            }
        }

        if (etapa == 5)
        {
            tutorialPanel.SetActive(false);

            for (int i = 0; i < spawners.Length; i++)
            {
                // Clears the stop flag before DelayedSpawn, because MyGameController treats a
                // stopped spawner as finished.
                spawners[i].GetComponent<GaivotaSpawner>().isSpawnStoped = false;
                spawners[i].GetComponent<GaivotaSpawner>().DelayedSpawn();

            }

            tutorialEnded = true;
            // No block handles 6, so step 5 runs only once and Update does nothing after that.
            etapa = 6;
        }
    }
}
