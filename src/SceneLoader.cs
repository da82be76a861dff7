using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the stage and world scenes.
/// </summary>
public static class SceneLoader
{
    /// <summary>
    /// Loads the scene; the enumerator ends once it is loaded.
    /// </summary>
    public static IEnumerator LoadStageScene(string sceneName)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);
        while (!operation.isDone)
        {
            yield return null;
        }
    }
}
