// Plain stand-in for the Otter 2D game framework: only what src/ calls, on Windows Forms and
// System.Drawing. With no sound device here, a Sound plays nothing and only keeps the clip's time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DrawingColor = System.Drawing.Color;

namespace Otter
{
    public class Game
    {
        public static Game Instance;
        public int Width, Height;
        internal Scene Scene;
        readonly string title;
        readonly int targetFramerate;
        bool autoFullscreen;

        public Game(string title, int width, int height, int targetFramerate, bool fullscreen)
        {
            Instance = this;
            this.title = title;
            Width = width;
            Height = height;
            this.targetFramerate = targetFramerate;
            autoFullscreen = fullscreen;
        }

        public void SetWindowAutoFullscreen(bool autoFullscreen)
        {
            this.autoFullscreen = autoFullscreen;
        }

        public void SwitchScene(Scene scene)
        {
            scene.Game = this;
            Scene = scene;
        }

        // Returns when Escape is pressed or the window is closed. Frames are stretched to the window.
        public void Start(Scene scene)
        {
            SwitchScene(scene);
            var frame = new Bitmap(Width, Height);
            using (var window = new Form { Text = title, ClientSize = frame.Size, BackgroundImage = frame, BackgroundImageLayout = ImageLayout.Stretch })
            using (var timer = new Timer { Interval = 1000 / targetFramerate })
            {
                if (autoFullscreen)
                {
                    window.FormBorderStyle = FormBorderStyle.None;
                    window.StartPosition = FormStartPosition.Manual;
                    window.Bounds = Screen.PrimaryScreen.Bounds;
                }
                window.KeyDown += (sender, e) =>
                {
                    Input.Held.Add((Key)e.KeyCode);
                    if (e.KeyCode == Keys.Escape)
                    {
                        window.Close();
                    }
                };
                window.KeyUp += (sender, e) => Input.Held.Remove((Key)e.KeyCode);
                timer.Tick += (sender, e) =>
                {
                    Scene.Update();
                    using (var graphics = System.Drawing.Graphics.FromImage(frame))
                    {
                        graphics.Clear(DrawingColor.Black);
                        graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        foreach (var graphic in Scene.Graphics)
                        {
                            graphic.Draw(graphics);
                        }
                    }
                    window.Invalidate();
                };
                timer.Start();
                Application.Run(window);
            }
        }
    }

    public class Scene
    {
        public Game Game;
        internal readonly List<Graphic> Graphics = new List<Graphic>();

        /// <summary>
        /// Both arguments are ignored in this stub, unlike Otter, whose Scene keeps them as its
        /// width and height.
        /// </summary>
        public Scene(int x, int y)
        {
        }

        public void AddGraphic(Graphic graphic)
        {
            Graphics.Add(graphic);
        }

        public virtual void Update()
        {
        }
    }

    public enum Key
    {
        K = Keys.K,
        Left = Keys.Left,
        Right = Keys.Right,
        Up = Keys.Up,
        Space = Keys.Space,
        Escape = Keys.Escape
    }

    public static class Input
    {
        internal static readonly HashSet<Key> Held = new HashSet<Key>();

        public static bool KeyDown(Key key)
        {
            return Held.Contains(key);
        }
    }

    public class Color
    {
        static readonly Random random = new Random();
        internal DrawingColor Value;

        public static readonly Color Red = new Color { Value = DrawingColor.Red };
        public static readonly Color Cyan = new Color { Value = DrawingColor.Cyan };
        public static readonly Color Gold = new Color { Value = DrawingColor.Gold };
        public static Color Random => new Color { Value = DrawingColor.FromArgb(random.Next(256), random.Next(256), random.Next(256)) };
    }

    public abstract class Graphic
    {
        public float X;
        public float Y;

        public void SetPosition(float x, float y)
        {
            X = x;
            Y = y;
        }

        internal abstract void Draw(Graphics graphics);
    }

    public class Image : Graphic
    {
        readonly Bitmap bitmap;

        public Image(string file) : this(new Bitmap(file))
        {
        }

        Image(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        public static Image CreateRectangle(int size, Color color)
        {
            var bitmap = new Bitmap(size, size);
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                graphics.Clear(color.Value);
            }
            return new Image(bitmap);
        }

        internal override void Draw(Graphics graphics)
        {
            graphics.DrawImage(bitmap, X, Y, bitmap.Width, bitmap.Height);
        }
    }

    public class Text : Graphic
    {
        public Color Color;
        public Color OutlineColor;
        public float OutlineThickness;
        readonly string text;
        readonly FontFamily family;
        readonly int size;

        // Drawn by family name: libgdiplus draws a PrivateFontCollection's family as empty boxes.
        public Text(string text, string fontFile, int size) : this(text, size)
        {
            using (var fonts = new PrivateFontCollection())
            {
                fonts.AddFontFile(fontFile);
                family = new FontFamily(fonts.Families[0].Name);
            }
        }

        public Text(string text, int size)
        {
            this.text = text;
            this.size = size;
            family = FontFamily.GenericSansSerif;
        }

        internal override void Draw(Graphics graphics)
        {
            using (var path = new GraphicsPath())
            {
                path.AddString(text, family, (int)FontStyle.Regular, size, new PointF(X, Y), StringFormat.GenericTypographic);
                if (OutlineThickness > 0)
                {
                    using (var pen = new Pen(OutlineColor.Value, 2 * OutlineThickness) { LineJoin = LineJoin.Round })
                    {
                        graphics.DrawPath(pen, path);
                    }
                }
                using (var brush = new SolidBrush(Color == null ? DrawingColor.White : Color.Value))
                {
                    graphics.FillPath(brush, path);
                }
            }
        }
    }

    public class Sound
    {
        readonly TimeSpan length;
        readonly Stopwatch played = new Stopwatch();

        // The clip's length is the WAV's data chunk size over its byte rate.
        public Sound(string file, bool loop)
        {
            var bytes = File.ReadAllBytes(file);
            var position = 12;
            while (Encoding.ASCII.GetString(bytes, position, 4) != "data")
            {
                position += 8 + BitConverter.ToInt32(bytes, position + 4);
            }
            length = TimeSpan.FromSeconds((double)BitConverter.ToInt32(bytes, position + 4) / BitConverter.ToInt32(bytes, 28));
        }

        public bool IsPlaying => played.IsRunning && played.Elapsed < length;

        public void Play()
        {
            played.Restart();
        }

        public void Stop()
        {
            played.Reset();
        }
    }
}
