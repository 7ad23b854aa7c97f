/*
 * Produces a player's picture texture for a callback by trying Facebook, then Google, then
 * Gravatar, then a bundled default icon, with a special appearance taking precedence. Each remote
 * source first reads a per-id cache file, using it only if it is non-empty and written within 48
 * hours. Otherwise it downloads, checks the bytes against MD5 blacklists, and caches them, or
 * writes an empty file on failure. Coroutines run on the injected dispatcher, which must be set,
 * like settings, before any load. The Apply helpers fit a texture into a UI element while keeping
 * its aspect ratio.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

namespace EVTELIX
{
    public class AvatarLoader
    {
        /// <summary>
        /// The cache directory is fixed when the instance is built; SaveToFileCache creates it on
        /// demand, so it need not exist beforehand.
        /// </summary>
        private readonly string root = Application.temporaryCachePath + "/Avatars";

        /// <summary>
        /// Zero-length content written after a failed fetch. LoadFromFileCache treats an empty file
        /// like a missing one, so it does not prevent a later download, but
        /// GetProfileAvatarFullPath skips it.
        /// </summary>
        private readonly byte[] emptyBuffer = new byte[0];

        /// <summary>
        /// Both fields are assigned from outside through the Inject attribute and stay null until
        /// then. settings is read in IsAvatarValid, and eventDispatcher starts every coroutine
        /// here.
        /// </summary>
        [Inject] private Settings settings;
        [Inject] private ApplicationEventDispatcher eventDispatcher;

        /// <summary>
        /// A special appearance wins even for a hidden profile. With no special appearance and a
        /// hidden profile, the method returns null and onSuccess is never called, so callers must
        /// handle a null Coroutine.
        /// </summary>
        public Coroutine LoadAsync(OpponentGame game, Action<Texture2D> onSuccess)
        {
            if (game.HasSpecialAppearance())
            {
                return eventDispatcher.StartCoroutine(LoadSpecialAppearanceAvatar(game.SpecialAppearance, onSuccess));
            }
            var opponent = game.Opponent;
            if (!opponent.HiddenProfile)
            {
                return eventDispatcher.StartCoroutine(LoadOrdered(opponent.FacebookId, opponent.GoogleId, opponent.GravatarId, onSuccess));
            }
            return null;
        }

        /// <summary>
        /// Unlike the OpponentGame overload, no special appearance is considered; a hidden profile
        /// gives null and no callback.
        /// </summary>
        public Coroutine LoadAsync(Profile profile, Action<Texture2D> onSuccess)
        {
            return profile.IsHidden
                ? null
                : eventDispatcher.StartCoroutine(LoadOrdered(profile.FacebookId, profile.GoogleId, profile.GravatarId, onSuccess));
        }
        
        /// <summary>
        /// Returns the first non-empty cached file, in the same source order as LoadOrdered,
        /// without downloading anything. There is no 48-hour age check here, so a file that
        /// LoadFromFileCache would ignore can still be returned. A null id still forms a path
        /// because C# concatenation treats null as empty: a null FacebookId checks the file hashed
        /// from "fb" alone.
        /// </summary>
        public string GetProfileAvatarFullPath(Profile profile)
        {
            if (profile.IsHidden)
            {
                return null;
            }

            var fbCache = GetFbAvatarCache(profile.FacebookId);
            if (File.Exists(fbCache) && new FileInfo(fbCache).Length > 0)
            {
                return Path.GetFullPath(fbCache);
            }

            var googleCache = GetGoogleAvatarCache(profile.GoogleId);
            if (File.Exists(googleCache) && new FileInfo(googleCache).Length > 0)
            {
                return Path.GetFullPath(googleCache);
            }

            var gravatarCache = GetGravatarCache(profile.GravatarId);
            if (File.Exists(gravatarCache) && new FileInfo(gravatarCache).Length > 0)
            {
                return Path.GetFullPath(gravatarCache);
            }

            return null;
        }

        /// <summary>
        /// Follows the same decision order as the OpponentGame overload, reading the flags directly
        /// from the statistics.
        /// </summary>
        public Coroutine LoadAsync(FullStatistics statistics, Action<Texture2D> onSuccess)
        {
            if (statistics.HasSpecialAppearance)
            {
                return eventDispatcher.StartCoroutine(LoadSpecialAppearanceAvatar(statistics.SpecialAppearance, onSuccess));
            }
            if (!statistics.HiddenProfile)
            {
                return eventDispatcher.StartCoroutine(LoadOrdered(statistics.FacebookId, statistics.GoogleId, statistics.GravatarId, onSuccess));
            }
            return null;
        }

        /// <summary>
        /// There is no hidden-profile or special-appearance check, so every call starts the ordered
        /// load.
        /// </summary>
        public Coroutine LoadAsync(ShortProfile shortProfile, Action<Texture2D> onSuccess)
        {
            return eventDispatcher.StartCoroutine(LoadOrdered(shortProfile.FacebookId, shortProfile.GoogleId, shortProfile.GravatarId, texture => onSuccess.Fire(texture)));
        }

        public Coroutine LoadAsync(string facebookId, string googleId, string gravatarId, Action<Texture2D> onSuccess)
        {
            return eventDispatcher.StartCoroutine(LoadOrdered(facebookId, googleId, gravatarId, x => onSuccess.Fire(x)));
        }

        /// <summary>
        /// The fb, g+ and gr prefixes keep the three sources apart within one directory, even if
        /// two services share an id string; the hashed result is the file name.
        /// </summary>
        private string GetFbAvatarCache(string facebookId)
        {
            return root + "/" + ("fb" + facebookId).SHA1();
        }

        private string GetGoogleAvatarCache(string gId)
        {
            return root + "/" + ("g+" + gId).SHA1();
        }

        private string GetGravatarCache(string gravatarId)
        {
            return root + "/" + ("gr" + gravatarId).SHA1();
        }

        /// <summary>
        /// Runs the sources strictly one after another. Each yield waits for the nested coroutine
        /// to finish, and loadSuccess sets the captured loaded flag, so a later source runs only if
        /// no earlier one delivered a texture. Null or empty ids are skipped.
        /// </summary>
        private IEnumerator LoadOrdered(string facebookId, string googleId, string gravatarId, Action<Texture2D> onSuccess)
        {
            var loaded = false;
            Action<Texture2D> loadSuccess = x =>
            {
                loaded = true;
                onSuccess.Fire(x);
            };
            if (!loaded && !string.IsNullOrEmpty(facebookId))
            {
                yield return eventDispatcher.StartCoroutine(LoadFacebook(facebookId, loadSuccess));
            }

            if (!loaded && !string.IsNullOrEmpty(googleId))
            {
                yield return eventDispatcher.StartCoroutine(LoadGoogle(googleId, loadSuccess));
            }

            if (!loaded && !string.IsNullOrEmpty(gravatarId))
            {
                yield return eventDispatcher.StartCoroutine(LoadGravatar(gravatarId, loadSuccess));
            }

            // The default is passed on even if Resources.Load finds nothing, in which case
            // onSuccess receives null.
            if (!loaded)
            {
                var avatar = Resources.Load("Avatars/icon-avatar") as Texture2D;
                loadSuccess(avatar);
            }
        }

        /// <summary>
        /// Looks up a bundled texture named after the enum value, lowercased and appended to
        /// Avatars/icon-avatar-. There is no fallback: if the resource is missing, onSuccess is not
        /// called at all.
        /// </summary>
        private IEnumerator LoadSpecialAppearanceAvatar(SpecialAppearance specialAppearance, Action<Texture2D> onSuccess)
        {
            var avatarTexture = Resources.Load("Avatars/icon-avatar-" + specialAppearance.ToString().ToLower()) as Texture2D;
            if (avatarTexture != null)
            {
                onSuccess.Fire(avatarTexture);
                yield break;
            }
        }

        /// <summary>
        /// A cache hit returns at once. Otherwise the Graph request asks for JSON describing the
        /// picture (redirect=false), and a silhouette leaves imageUrl null. Every path that
        /// delivers no texture ends at the empty-buffer write below, including HTTP errors, a wrong
        /// content type, parse exceptions and blacklisted images.
        /// </summary>
        private IEnumerator LoadFacebook(string facebookId, Action<Texture2D> onSuccess)
        {
            var avatarCacheFile = GetFbAvatarCache(facebookId);
            var texture = LoadFromFileCache(avatarCacheFile);
            if (texture != null)
            {
                onSuccess.Fire(texture);
                yield break;
            }

            var url = "https://graph.facebook.com/v2.6/" + facebookId + "/picture?redirect=false&type=large";
            var jsonWWW = new WWW(url);

            yield return jsonWWW;

            if (jsonWWW.error == null)
            {
                // ContentType is a prefix match, so text/j accepts types such as text/javascript,
                // and parameters such as ; charset=utf-8 after application/json are allowed.
                if (ContentType(jsonWWW, "application/json") || ContentType(jsonWWW, "text/j"))
                {
                    string imageUrl = null;
                    try
                    {
                        var json = System.Text.Encoding.UTF8.GetString(jsonWWW.bytes);
                        var node = JSON.Parse(json);
                        if (!node["data"]["is_silhouette"].AsBool)
                        {
                            imageUrl = (string)node["data"]["url"];
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Exception(e);
                    }

                    if (!string.IsNullOrEmpty(imageUrl))
                    {
                        var imageWWW = new WWW(imageUrl);

                        yield return imageWWW;

                        if (imageWWW.error == null && ContentType(imageWWW, "image/") && IsAvatarValid(imageWWW.bytes))
                        {
                            SaveToFileCache(avatarCacheFile, imageWWW.bytes);
                            onSuccess.Fire(imageWWW.texture);
                            // Without this yield break, execution would reach the empty-buffer
                            // write below and overwrite the bytes just cached.
                            yield break;
                        }
                    }
                }
            }

            SaveToFileCache(avatarCacheFile, emptyBuffer);
        }

        private IEnumerator LoadGoogle(string googleId, Action<Texture2D> onSuccess)
        {
            var avatarPath = GetGoogleAvatarCache(googleId);
            var texture = LoadFromFileCache(avatarPath);
            if (texture != null)
            {
                onSuccess.Fire(texture);
                yield break;
            }

            // Follows the same shape as LoadFacebook. The JSON field entry, gphoto$thumbnail, $t
            // supplies the image URL, and any failure path leaves an empty cache file.
            var url = "https://picasaweb.google.com/data/entry/api/user/" + googleId + "?alt=json";
            var jsonWWW = new WWW(url);

            yield return jsonWWW;

            if (jsonWWW.error == null)
            {
                if (ContentType(jsonWWW, "application/json") || ContentType(jsonWWW, "text/j"))
                {
                    string imageUrl = null;
                    try
                    {
                        imageUrl = (string) JSON.Parse(System.Text.Encoding.UTF8.GetString(jsonWWW.bytes))["entry"]["gphoto$thumbnail"]["$t"];
                    }
                    catch (Exception e)
                    {
                        Log.Exception(e);
                    }

                    if (!string.IsNullOrEmpty(imageUrl))
                    {
                        // Swaps the /s64-c/ path segment for /s200-c/; a URL without that segment
                        // is fetched unchanged.
                        imageUrl = imageUrl.Replace("/s64-c/", "/s200-c/");

                        var imageWWW = new WWW(imageUrl);

                        yield return imageWWW;

                        if (imageWWW.error == null && ContentType(imageWWW, "image/") && IsAvatarValid(imageWWW.bytes))
                        {
                            SaveToFileCache(avatarPath, imageWWW.bytes);
                            onSuccess.Fire(imageWWW.texture);
                            yield break;
                        }
                    }
                }
            }

            SaveToFileCache(avatarPath, emptyBuffer);
        }

        private IEnumerator LoadGravatar(string gravatarId, Action<Texture2D> onSuccess)
        {
            var gravatarPath = GetGravatarCache(gravatarId);
            var cached = LoadFromFileCache(gravatarPath);
            if (cached != null)
            {
                onSuccess.Fire(cached);
                yield break;
            }

            var url = "https://www.gravatar.com/avatar/" + gravatarId + "?s=200&d=404&r=pg";
            var www = new WWW(url);
            yield return www;
            if (www.error == null && ContentType(www, "image/") && IsAvatarValid(www.bytes))
            {
                SaveToFileCache(gravatarPath, www.bytes);
                onSuccess.Fire(www.texture);
                yield break;
            }

            SaveToFileCache(gravatarPath, emptyBuffer);
        }

        /// <summary>
        /// Finds the first header named Content-Type, ignoring case, and checks that its value
        /// starts with the expected text, also ignoring case. For example, image/png matches
        /// image/, while a missing header or x-image/png gives false.
        /// </summary>
        private static bool ContentType(WWW www, string expectedContentType)
        {
            string contentType = null;
            foreach (var header in www.responseHeaders)
            {
                if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                {
                    contentType = header.Value;
                    break;
                }
            }
            return contentType != null && contentType.IndexOf(expectedContentType, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private Texture2D LoadFromFileCache(string cachePath)
        {
            try
            {
                byte[] bytes = null;
                if (File.Exists(cachePath))
                {
                    // Math.Abs accepts write times up to 48 hours either side of now, so a
                    // timestamp in the future also counts. Older files are ignored but stay on
                    // disk until they are overwritten.
                    if (Math.Abs((DateTime.UtcNow - File.GetLastWriteTimeUtc(cachePath)).TotalHours) <= 48)
                    {
                        bytes = File.ReadAllBytes(cachePath);
                    }
                }

                // An empty marker file yields null, just like a missing one, so the caller fetches
                // again.
                if (bytes != null && bytes.Length > 0)
                {
                    // A 0x0 texture is created, and LoadImage replaces its size and contents from
                    // the PNG or JPG bytes.
                    var texture = new Texture2D(0, 0);
                    ImageConversion.LoadImage(texture, bytes);
                    return texture;
                }
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
            return null;
        }

        /// <summary>
        /// Lowercase hex MD5 digests checked in IsAvatarValid. An image whose hash is listed is
        /// refused for all three sources, not only Google.
        /// </summary>
        private static readonly string[] nonValidGoogleAvatarMd5Hashesh = new string[]
        {
            "72e46dc7f800ba945c7e288e09b013a7",
            "05fa7d56733f20668efd97a82e41896d"
        };

        private void SaveToFileCache(string cachePath, byte[] bytes)
        {
            try
            {
                // CreateDirectory does nothing if the folder already exists, so calling it on
                // every save also covers a cleared cache folder. Write failures are logged and
                // swallowed; the texture callback still runs afterwards, just without a cache
                // file.
                Directory.CreateDirectory(root);
                File.WriteAllBytes(cachePath, bytes);
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        /// <summary>
        /// Refuses bytes whose MD5 matches either list: the built-in hex strings, compared
        /// case-insensitively, or the configured digests, compared byte by byte with SequenceEqual.
        /// A null configured list is skipped, and anything unmatched is accepted.
        /// </summary>
        private bool IsAvatarValid(byte[] avatar)
        {
            var md5Bytes = avatar.MD5Bytes();
            var md5 = md5Bytes.ToHexString().ToLower();

            foreach (var invalidMd5 in nonValidGoogleAvatarMd5Hashesh)
            {
                if (string.Equals(md5, invalidMd5, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            if (settings.Config.AvatarNonValidMD5Hashes != null)
            {
                foreach (var md5hash in settings.Config.AvatarNonValidMD5Hashes)
                {
                    if (md5Bytes.SequenceEqual(md5hash))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The returned callback reads image.width and image.height when it runs, not when it is
        /// created, so a resize in between is honored.
        /// </summary>
        public Action<Texture2D> Apply(UITexture image)
        {
            return texture => Apply(image, texture, image.width, image.height);
        }

        public Action<Texture2D> Apply(RawImage image)
        {
            return texture => Apply(image, texture);
        }

        /// <summary>
        /// A null element or texture is ignored. The int casts truncate the fitted size to whole
        /// pixels, so 133.3 becomes 133.
        /// </summary>
        public void Apply(UITexture uiTexture, Texture texture, float width, float height)
        {
            if (uiTexture == null || texture == null)
            {
                return;
            }
            var s = CalcSize(width, height, texture);
            uiTexture.mainTexture = texture;
            uiTexture.width = (int) s.x;
            uiTexture.height = (int) s.y;
        }

        public void Apply(RawImage uiTexture, Texture texture)
        {
            if (uiTexture == null || texture == null)
            {
                return;
            }
            // The current sizeDelta is the bounding box. This call shrinks it to the fitted size,
            // so a second Apply fits inside the already reduced box.
            var size = uiTexture.rectTransform.sizeDelta;
            uiTexture.texture = texture;
            uiTexture.rectTransform.sizeDelta = CalcSize(size.x, size.y, texture);
        }

        /// <summary>
        /// Fits the texture inside width by height while keeping its aspect ratio. If the box is
        /// relatively wider than the texture, the height is kept and the width scaled; otherwise
        /// the width is kept. A 200x100 box with a 100x100 texture gives 100x100, and a 100x200 box
        /// with a 200x100 texture gives 100x50. A near-zero box height or a zero texture side falls
        /// back to ratio 1, and the guards return 0 instead of dividing by zero.
        /// </summary>
        private Vector2 CalcSize(float width, float height, Texture texture)
        {
            var widthHeightRatio = Math.Abs(height) < Mathf.Epsilon ? 1 : width / height;

            int textureWidth = texture.width;
            int textureHeight = texture.height;

            float textureWidthHeightRatio = textureHeight == 0 ? 1 : (float) textureWidth / textureHeight;

            var imageTextureSize = Vector2.zero;

            if (widthHeightRatio > textureWidthHeightRatio)
            {
                imageTextureSize.y = height;
                imageTextureSize.x = (textureHeight == 0 ? 0 : textureWidth * imageTextureSize.y / textureHeight);
            }
            else
            {
                imageTextureSize.x = width;
                imageTextureSize.y = (textureWidth == 0 ? 0 : textureHeight * imageTextureSize.x / textureWidth);
            }
            return imageTextureSize;
        }
    }
}
