/*
 * Hides its own object by deactivating it, without destroying it.
 */
using UnityEngine;

public class ScreenObjectManager : MonoBehaviour
{
    public void deleteObject()
    {
        gameObject.SetActive(false);
    }
}
