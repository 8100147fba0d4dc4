using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneChangeTests : SceneTest
{
    [Fact]
    public void NextGoSlidesTheCameraDownAndLoadsSceneThree()
    {
        Camera cam = MainCamera(new Vector3(0, 0, -10));
        cygfTest cygf = Add<cygfTest>("cygfTest");
        Object.DontDestroyOnLoad(cygf);
        Add<YouMenu>("YouMenu");
        Next next = Add<Next>("Next");
        UnityHost.Frame();

        next.NextGo();
        Run(1.1f);

        Assert.Equal(-4f, cam.transform.position.y, 3);
        Assert.Equal(4, cygf.rowint);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Empty(errors);
    }
}
