using UnityEngine.SceneManagement;
using Xunit;
public class Smoke : GameTest
{
    [Fact]
    public void LevelButtonLoadsLevel()
    {
        UnityEngine.PlayerPrefs.SetInt("ilkacmaogren", 0);
        Run("scene menu", "click Canvas/levelSEC/1");
        Assert.Equal("level1", SceneManager.GetActiveScene().name);
    }
}
