using System;
using Otter;

namespace TestGameApplication
{
    /// <summary>
    /// Title screen that loops music each frame and waits for K to move to the first level.
    /// </summary>
    class GameIntroScene : Scene
    {
        // Sounds
        public Sound music = new Sound("music.wav", false);

        // Images
        public Image BG = new Image("Background.jpg");

        // Loading And Customizing Text
        public Text JalveLix = new Text("JalveLix", "ka1.ttf", 65);
        public Text Quest = new Text("Quest", "AdventureQuest.ttf", 100);
        /// <summary>
        /// Adventures is drawn after JalveLix at the same Y, so it overlaps it on screen.
        /// </summary>
        public Text Adventures = new Text("Adventures", "GameOver.ttf", 290);
        public Text Start = new Text("Click K To Start!", 30);

        public GameIntroScene(float x, float y) : base(0, 0)
        {
            // Positioning Text
            JalveLix.SetPosition(20, 90);
            Quest.SetPosition(150, 170);
            Quest.Color = Color.Cyan;
            Quest.OutlineColor = Color.Gold;
            Quest.OutlineThickness = 15;
            Adventures.SetPosition(0, 90);
            Start.SetPosition(150, 400);

            // Graphics draw in the order added, so the background must be added first to sit
            // behind the text.
            AddGraphic(BG);
            AddGraphic(JalveLix);
            AddGraphic(Quest);
            AddGraphic(Adventures);
            AddGraphic(Start);
        }

        public override void Update()
        {
            base.Update();

            // Continously Changes The Color Of Adventures
            Adventures.Color = Color.Random;

            // Plays Background Sound Or Music
            if (music.IsPlaying)
            {
                
            }
            else
            {
                // Called every frame while the music is not playing, so the track restarts as soon
                // as it ends, which makes it loop.
                music.Play();
            }

            // Once The User Clicks K To Start The Game, It Takes Them To The First Level
            if (Input.KeyDown(Key.K))
            {
                // The music is stopped after the switch is requested; GameLevel1 starts its own
                // track in its constructor.
                Game.SwitchScene(new GameLevel1(0f, 0f));

                // Once The User Goes To The First Level, It Stops The Music
                music.Stop();
            }
        }

        /// <summary>
        /// First level: a 25 pixel red square that moves with arrow keys and sinks back toward Y
        /// 250 each frame.
        /// </summary>
        class GameLevel1 : Scene 
        {
            public Sound Background = new Sound("OffLimits.wav", false);
            public int MovementSpeed = 5;
            public float ComputerMovementSpeed = 2.5f;
            public Image BG = new Image("Level1.png");
            public Image plr = Image.CreateRectangle(25, Color.Red);

            public GameLevel1(float x, float y) : base(0, 0)
            {
                // Plays the background music as soon as the level begins
                Background.Play();

                // Adds the designs for the level's background and the player himself
                AddGraphic(BG);
                AddGraphic(plr);

                // Set the player's y location to be in the middle of the screen
                plr.Y = 250;
            }

            public override void Update()
            {
                base.Update();

                // Once the user clicks the right arrow key, it moves the graphic to the right by a factor of 5
                if (Input.KeyDown(Key.Right) && plr.X < Game.Instance.Width - 25)
                {
                    plr.X = plr.X + MovementSpeed;
                }
                // Once the user clicks the left arrow key, it moves the graphic to the left by a factor of 5
                if (Input.KeyDown(Key.Left) && plr.X > 0)
                {
                    plr.X = plr.X - MovementSpeed;
                }
                // Once the user clicks the up arrow key, it moves the graphic to the up by a factor of 5
                if (Input.KeyDown(Key.Up) && plr.Y > 160)
                {
                    plr.Y = plr.Y - MovementSpeed;
                }
                // Once the user clicks the space key, it moves the graphic to the up by a factor of 5
                if (Input.KeyDown(Key.Space) && plr.Y > 160)
                {
                    plr.Y = plr.Y - MovementSpeed;
                }

                // Moves the player down continously so the user has to click the up(or space) key
                if (plr.Y < 250)
                {
                    plr.Y = plr.Y + ComputerMovementSpeed;
                }
            }
        }
    }
    
}
