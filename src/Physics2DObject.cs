using UnityEngine;

/// <summary>Classe para os objetos que tem rigidbody2D</summary>
[RequireComponent(typeof(Rigidbody2D))]
public abstract class Physics2DObject : MonoBehaviour
{
    [HideInInspector] public Rigidbody2D rigidbody2D;

    /// <summary>
    /// Cached in Awake so the field is set before any Start runs; RequireComponent guarantees a
    /// Rigidbody2D.
    /// </summary>
    private void Awake()
    {
        //associa o rigidBody do objeto que possui este script
        rigidbody2D = GetComponent<Rigidbody2D>();
    }
}
