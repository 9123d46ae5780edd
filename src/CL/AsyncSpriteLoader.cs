using System;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;

namespace CL
{
    /// <summary>
    /// Puts a sprite on the Image of its GameObject by name: a resource name loads from the game's
    /// Resources, an http(s) URL is downloaded. An empty name clears the image.
    /// </summary>
    public class AsyncSpriteLoader : MonoBehaviour
    {
        private static readonly HttpClient mClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        private string mSpriteName;
        /// <summary>
        /// Counts the names set, so a slow download never overwrites a newer name.
        /// </summary>
        private int mVersion;

        public string SpriteName
        {
            get { return mSpriteName; }
            set
            {
                mSpriteName = value;
                mVersion++;
                if (string.IsNullOrEmpty(value))
                {
                    GetImage().sprite = null;
                }
                else if (value.StartsWith("http://", StringComparison.OrdinalIgnoreCase)
                         || value.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    Download(value, mVersion);
                }
                else
                {
                    GetImage().sprite = Resources.Load<Sprite>(value);
                }
            }
        }

        private Image GetImage()
        {
            var image = GetComponent<Image>();
            return image != null ? image : gameObject.AddComponent<Image>();
        }

        /// <summary>
        /// Downloads the picture; the await returns to the main thread before the sprite is set. A
        /// failed download shows the blank placeholder named after the URL.
        /// </summary>
        private async void Download(string url, int version)
        {
            Sprite sprite = null;
            try
            {
                var bytes = await mClient.GetByteArrayAsync(url);
                var tex = new Texture2D(2, 2);
                if (tex.LoadImage(bytes))
                {
                    sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    sprite.name = url;
                }
            }
            catch (Exception e)
            {
                Debug.Log(string.Format("AsyncSpriteLoader {0} failed: {1}", url, e.Message));
            }
            // The loader may be gone, or a newer name set, by the time the download ends.
            if (this == null || version != mVersion) return;
            GetImage().sprite = sprite != null ? sprite : Resources.Load<Sprite>(url);
        }
    }
}
