/*
 * Drives the title scene and the first level one frame at a time with no window, by setting the
 * held keys and calling the current scene's Update directly. Pressing K swaps the game's scene, so
 * later steps run the level. The level's type and its Background sound are reached by reflection.
 * xUnit builds a new instance for each test, so each test starts with a fresh game on the intro.
 */
using Otter;
using Xunit;

namespace TestGameApplication.Tests
{
    public class GameTests
    {
        readonly Game game = new Game("JalveLix Adventures", 640, 480, 60, false);
        readonly GameIntroScene intro = new GameIntroScene(0f, 0f);

        public GameTests()
        {
            game.SwitchScene(intro);
        }

        // One frame with only these keys held.
        void Step(params Key[] keys)
        {
            // Clearing first makes each step hold only its own keys; otherwise a key from an
            // earlier step, such as K, would stay held.
            Input.Held.Clear();
            Input.Held.UnionWith(keys);
            game.Scene.Update();
        }

        [Fact]
        public void TitleMusicPlaysAndKStartsLevelOne()
        {
            Step();
            Assert.True(intro.music.IsPlaying);

            Step(Key.K);
            Assert.Equal("GameLevel1", game.Scene.GetType().Name);
            Assert.False(intro.music.IsPlaying);
            Assert.True(((Sound)game.Scene.GetType().GetField("Background").GetValue(game.Scene)).IsPlaying);
        }

        [Fact]
        public void LevelOneMovesWithinBoundsAndSinksBack()
        {
            Step(Key.K);
            // Index 1 is the second graphic the level added to its scene.
            var player = (Image)game.Scene.Graphics[1];
            Assert.Equal(250, player.Y);

            Step(Key.Right);
            Assert.Equal(5, player.X);
            Step(Key.Left);
            Assert.Equal(0, player.X);
            Step(Key.Left);
            Assert.Equal(0, player.X);
            player.X = 615;
            Step(Key.Right);
            Assert.Equal(615, player.X);
            Step(Key.Left);
            Assert.Equal(610, player.X);

            Step(Key.Up);
            Assert.Equal(247.5f, player.Y);
            Step(Key.Space);
            Assert.Equal(245, player.Y);
            player.Y = 160;
            Step(Key.Up, Key.Space);
            Assert.Equal(162.5f, player.Y);
            // With no key held, the player stays at 250, its starting height.
            player.Y = 250;
            Step();
            Assert.Equal(250, player.Y);
        }
    }
}
