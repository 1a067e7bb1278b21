/*
 * When this component starts, it immediately loads the scene named by SceneToGo.
 */
using UnityEngine;

public class ConfigTest : MonoBehaviour
{
    public string SceneToGo;

    private void Start()
    {
        #pragma warning disable CS0618 
        Application.LoadLevel(SceneToGo);
        #pragma warning restore CS0618 
    }
}
