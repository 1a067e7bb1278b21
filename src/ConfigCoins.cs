/*
 * Shows the stored coin total. Start writes it at once, then a coroutine rereads ManagerStorage
 * every half second, so changes made elsewhere appear within 0.5 s for as long as the coroutine
 * runs.
 */
using System.Collections;
using UnityEngine;

public class ConfigCoins : MonoBehaviour {
    #region Fields
    public tk2dTextMesh textMeshAmount;
    #endregion

    #region Cycle Life
    private void Start() {
        textMeshAmount.text = ManagerStorage.Instance.GetCoins().ToString();
        textMeshAmount.Commit();

        StartCoroutine(UpdateCoins());
    }
    #endregion
    #region Custom Functions
    public IEnumerator UpdateCoins() {
        for (;;) {
            textMeshAmount.text = ManagerStorage.Instance.GetCoins().ToString();
            textMeshAmount.Commit();

            yield return new WaitForSeconds(0.5f);
        }
    }
    #endregion
}
