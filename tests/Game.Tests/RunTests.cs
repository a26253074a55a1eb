using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RunTests : GameTest
    {
        [Fact]
        public void PlayStartsTheTrackAndThePlayerRunsAndScores()
        {
            Boot();
            StartRun();
            Host.Run(2f);
            PlayerScript player = ReferenceManager.instance.playerScript;
            Assert.True(player.transform.position.x < -10);
            Assert.Equal(3, Find("Enviroment").GetComponent<EnvironmentSpawnManager>().currentPatchCount);
            Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            Assert.Equal("1", Get<HUD>("Canvas(Clone)/HUD(Clone)").ScoreText.text);
        }
    }
}
