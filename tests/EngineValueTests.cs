using UnityEngine;
using Xunit;

public class EngineValueTests
{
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
}
