// A plain stand-in for Unity's scene loading: the start's builder makes the objects.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static System.Action<int> builder;

    public static void LoadScene(int sceneBuildIndex)
    {
        GameObject.scene.Clear();
        builder(sceneBuildIndex);
    }
}
