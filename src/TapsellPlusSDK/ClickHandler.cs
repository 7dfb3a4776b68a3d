/*
 * Raises ONClick when a mouse press is released over the same collider it started on.
 */
using UnityEngine;

namespace TapsellPlusSDK
{
    public class ClickHandler : MonoBehaviour
    {
        public event System.Action ONClick;

        void OnMouseUpAsButton()
        {
            ONClick?.Invoke();
        }
    }
}
