using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSceneDemo : MonoBehaviour
{
    // Menüdeki seviye butonları ve panellerin butonları sahneyi adıyla yükler.
    public void LoadScene(string sahneAdi)
    {
        SceneManager.LoadScene(sahneAdi);
    }
}
