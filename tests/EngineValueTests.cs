using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class EngineValueTests
{
    public EngineValueTests()
    {
        PlayerLoop.Reset();
        Screen.SetResolution(1080, 1920, true);
    }

    [Fact]
    public void RandomRepeatsWithASeedAndKeepsUnityRangeBounds()
    {
        Random.InitState(42);
        float[] first = { Random.value, Random.Range(2f, 5f), Random.Range(0, 1000) };
        Random.InitState(42);
        float[] second = { Random.value, Random.Range(2f, 5f), Random.Range(0, 1000) };
        Assert.Equal(first, second);

        bool[] seen = new bool[3];
        for (int i = 0; i < 300; i++)
        {
            int index = Random.Range(0, 3);
            Assert.InRange(index, 0, 2);
            seen[index] = true;
            Assert.InRange(Random.Range(-1f, 1f), -1f, 1f);
        }
        Assert.All(seen, Assert.True);
        Assert.Equal(7, Random.Range(7, 7));
    }

    [Fact]
    public void ScreenPointsMapToWorldAndIntoUIRectanglesAndBack()
    {
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 9.6f;
        camera.transform.position = new Vector3(2f, 3f, -10f);
        Assert.Same(camera, Camera.main);
        // The top centre of the screen is half the view (orthographicSize) above the camera.
        Assert.True(camera.ScreenToWorldPoint(new Vector3(540f, 1920f, 10f)) == new Vector3(2f, 12.6f, 0f));

        Vector3 world = new Vector3(-1.5f, 4.25f, 0f);
        Vector2 screen = camera.WorldToScreenPoint(world);
        Assert.True(camera.ScreenToWorldPoint(screen) == new Vector3(-1.5f, 4.25f, -10f));

        RectTransform plate = new GameObject("Plate", typeof(RectTransform)).GetComponent<RectTransform>();
        plate.position = new Vector3(1f, 1f, 0f);
        plate.rotation = Quaternion.Euler(0f, 0f, 90f);
        plate.localScale = new Vector3(2f, 2f, 1f);
        Vector3 onPlate;
        Vector2 local;
        Assert.True(RectTransformUtility.ScreenPointToWorldPointInRectangle(plate, screen, camera, out onPlate));
        Assert.True(onPlate == world);
        Assert.True(RectTransformUtility.ScreenPointToLocalPointInRectangle(plate, screen, camera, out local));
        Assert.True(plate.TransformPoint(local) == world);

        // Without a camera (an overlay canvas) world units are screen pixels.
        Vector2 overlay = RectTransformUtility.WorldToScreenPoint(null, new Vector3(300f, 500f, 0f));
        Assert.True(RectTransformUtility.ScreenPointToWorldPointInRectangle(plate, overlay, null, out onPlate));
        Assert.True(onPlate == new Vector3(300f, 500f, 0f));
    }

    [Fact]
    public void TapClicksAButtonOnlyWhileItAndItsCanvasGroupsAreInteractable()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject panel = new GameObject("Panel", typeof(RectTransform));
        CanvasGroup group = panel.AddComponent<CanvasGroup>();
        GameObject play = new GameObject("Play", typeof(RectTransform));
        play.transform.SetParent(panel.transform);
        Button button = play.AddComponent<Button>();
        int clicks = 0;
        button.onClick.AddListener(delegate { clicks++; });
        StringWriter output = new StringWriter();

        PlayerLoop.RunCommand("tap Play", output);
        button.interactable = false;
        PlayerLoop.RunCommand("tap Play", output);
        button.interactable = true;
        group.interactable = false;
        PlayerLoop.RunCommand("tap Play", output);
        Assert.Equal(1, clicks);

        group.interactable = true;
        PlayerLoop.RunCommand("tap Play", output);
        Assert.Equal(2, clicks);
    }
}
