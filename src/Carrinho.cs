/*
 * Keeps the cart's child sprite in step with its potato count. Every frame it picks one of five
 * sprites by comparing the count against the capacity, and it clears the sprite when the cart is
 * empty. It can also play a random cart sound on request.
 */
using UnityEngine;

public class Carrinho : MonoBehaviour
{
    [Header("Sprites")]
    public Sprite[] sprites;

    /// <summary>
    /// Index into sprites that was last chosen. It keeps its old value when the count is zero or
    /// below.
    /// </summary>
    public int spriteReference;

    [Header("Som")]
    public AudioClip[] sons;

    /// <summary>
    /// Set in Start, so PlayCarrinhoSoumd only works after Start has run.
    /// </summary>
    private AudioSource audioSource;

    [Header("Others")]
    public int numberOfPotatosInCart = 50;

    public int cartMaxCapacity = 50;

    // Start is called before the first frame update
    private void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    private void Update()
    {
        spriteReferenceAtt();
    }

    /// <summary>
    /// With capacity 50 and integer division: 50 gives 4; 45–49 gives 3; 25–44 gives 2; 16–24 gives
    /// 1 (50/3 is 16); 1–15 gives 0; 0 or less gives no sprite. A count above capacity lands in the
    /// capacity-minus-5 branch.
    /// </summary>
    private void spriteReferenceAtt()
    {
        //sprites: 0 pouco, 1 um pouco cheio, 2 metade, 3 quase cheio, 4 cheio

        if (numberOfPotatosInCart == cartMaxCapacity)
        {
            spriteReference = 4;
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = sprites[spriteReference];
        }
        else if (numberOfPotatosInCart >= cartMaxCapacity - 5)
        {
            spriteReference = 3;
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = sprites[spriteReference];
        }
        else if (numberOfPotatosInCart >= cartMaxCapacity / 2)
        {
            spriteReference = 2;
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = sprites[spriteReference];
        }
        else if (numberOfPotatosInCart >= cartMaxCapacity / 3)
        {
            spriteReference = 1;
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = sprites[spriteReference];
        }
        else if (numberOfPotatosInCart >= 1)
        {
            spriteReference = 0;
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = sprites[spriteReference];
        }
        else if (numberOfPotatosInCart <= 0) //0
        {
            gameObject.GetComponentInChildren<SpriteRenderer>().sprite = null;
        }
    }
    
    public void PlayCarrinhoSoumd()
    {
        // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
        // be picked.
        var soundChoice = Random.Range(0, sons.Length);
        audioSource.clip = sons[soundChoice];
        audioSource.Play();
    }
}
