// Stand-in for the video player, which MonoGame DesktopGL does not implement ("VideoPlayer is not
// implemented on this platform"). A video is the length and size its .xnb holds: it "plays" for
// that long and shows a blank frame of that size. Compiled into the game, where these types take
// the place of MonoGame's own; VideoPlayer registers the reader that lets Content.Load<Video> read
// the .xnb.
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        internal GraphicsDevice graphicsDevice;
        internal TimeSpan duration;
        internal int width;
        internal int height;
    }

    internal class VideoReader : ContentTypeReader<Video>
    {
        //Function to read the fields the content pipeline's video writer wrote: file name,
        //duration in milliseconds, width, height, frames a second and soundtrack type.
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            Video video = new Video();
            input.ReadObject<string>();
            video.duration = TimeSpan.FromMilliseconds(input.ReadObject<int>());
            video.width = input.ReadObject<int>();
            video.height = input.ReadObject<int>();
            input.ReadObject<float>();
            input.ReadObject<int>();
            IGraphicsDeviceService graphicsService = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            video.graphicsDevice = graphicsService.GraphicsDevice;
            return video;
        }
    }

    public sealed class VideoPlayer
    {
        private Stopwatch playTime = new Stopwatch();
        private Texture2D frame;
        private MediaState state = MediaState.Stopped;

        //Function to let the content manager read videos before the game loads its content.
        static VideoPlayer()
        {
            ContentTypeReaderManager.AddTypeCreator("Microsoft.Xna.Framework.Content.VideoReader", () => new VideoReader());
        }

        public Video Video { get; private set; }

        public MediaState State
        {
            get
            {
                if (state != MediaState.Stopped && playTime.Elapsed >= Video.duration)
                {
                    Stop();
                }
                return state;
            }
        }

        public void Play(Video video)
        {
            Video = video;
            playTime.Restart();
            state = MediaState.Playing;
        }

        public void Pause()
        {
            playTime.Stop();
            state = MediaState.Paused;
        }

        public void Resume()
        {
            playTime.Start();
            state = MediaState.Playing;
        }

        public void Stop()
        {
            playTime.Reset();
            state = MediaState.Stopped;
        }

        //Function to give the current frame: a blank picture the size of the video.
        public Texture2D GetTexture()
        {
            if (frame == null || frame.Width != Video.width || frame.Height != Video.height)
            {
                frame = new Texture2D(Video.graphicsDevice, Video.width, Video.height);
                Color[] pixels = new Color[Video.width * Video.height];
                Array.Fill(pixels, Color.Black);
                frame.SetData(pixels);
            }
            return frame;
        }
    }
}
