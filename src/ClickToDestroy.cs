/*
 * Destroys the assigned target on an NGUI click or a mouse press and release over this collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClickToDestroy : MonoBehaviour
{
    public GameObject target;

    void OnClick ()
    {
        DestroyTarget();
    }
    
        void OnMouseUpAsButton(){
            DestroyTarget();
        }
        private void DestroyTarget(){
                Destroy (target);
        }
}
