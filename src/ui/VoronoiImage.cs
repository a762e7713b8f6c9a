/*
 * Shatters the source sprite into Voronoi fragments and animates them as physics bodies.
 * GenerateImageList picks random seed pixels, gives every texture pixel to its nearest seed, and
 * builds one child with a SpriteRenderer and a zero-gravity Rigidbody2D per fragment, keyed in
 * imageList by the seed's unit direction from the image centre. The fly-out methods turn on
 * gravity and push bodies with a force and torque, and Reset puts the pieces back.
 * FlyOutAndFallAndDisable works from child order and dirList instead, so GetAllDir must fill
 * dirList for the current children first.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace ui
{
    /// <summary>
    /// UI碎片化工具
    /// 1.生成碎片
    /// 
    /// </summary>
    public class VoronoiImage : MonoBehaviour
    {
        [SerializeField]
        private int numCells = 5;
        [SerializeField]
        private SpriteRenderer source;

        /// <summary>
        /// Fragment bodies keyed by the unit direction from the image centre to their seed; the key
        /// is both the identity of a piece and the direction it is pushed.
        /// </summary>
        private Dictionary<Vector2, Rigidbody2D> imageList = new Dictionary<Vector2, Rigidbody2D>();
        private Transform recttTransform;
        public float flyForceMin = 200f;
        public float flyForceMax = 400f;
        public float torqueMin = -300f;
        public float torqueMax = 300f;            // 扭矩最大值
        /// <summary>
        /// Last force and torque drawn by RandomFlyOutAndFall; FlyOutAndFall and
        /// FlyOutAndFallAndDisable reuse these values for every piece.
        /// </summary>
        public float curFlyForce;
        public float curTorque;
        /// <summary>
        /// One direction per child, in child order, filled by GetAllDir.
        /// </summary>
        public List<Vector3> dirList = new List<Vector3>();

        /// <summary>
        /// Seed pixels of the current fragments; index i matches piece i and child piece_i.
        /// </summary>
        private List<Vector2Int> centers = new List<Vector2Int>();

        public float gravityScale = 1f;
        public void GenerateImageList()
        {
            if (source == null)
                return;
            // Replacing the map and destroying old children first keeps repeated calls from
            // stacking fragments.
            imageList = new Dictionary<Vector2, Rigidbody2D>();
            ClearOldImage();
            centers = new List<Vector2Int>();
            Texture2D texture = source.sprite.texture;
            // UI物体的中心(整数像素中心)
            Vector2 imageCenter = new Vector2(texture.width / 2f, texture.height / 2f);
            Debug.Log(texture == null);
            if (texture == null)
                return;
            // Step 1: 随机中心点
            HashSet<Vector2> usedDirs = new HashSet<Vector2>();
            for (int i = 0; i < numCells; i++)
            {
                // The integer Random.Range excludes its upper bound, so seeds always lie inside
                // the texture. A seed whose direction from the centre is already taken is drawn
                // again, so every fragment has its own direction key.
                Vector2Int seed;
                do
                {
                    seed = new Vector2Int(
                        Random.Range(0, texture.width),
                        Random.Range(0, texture.height));
                } while (!usedDirs.Add((seed - imageCenter).normalized));
                centers.Add(seed);
            }

            // Step 2: 创建空白碎片图
            Texture2D[] pieces = new Texture2D[numCells];
            // Each piece is the full source size and starts fully transparent, so once every pixel
            // is assigned, the pieces stacked at one spot rebuild the image.
            for (int i = 0; i < numCells; i++)
            {
                pieces[i] = new Texture2D(texture.width, texture.height);
                pieces[i].filterMode = FilterMode.Point;
                Color[] clearPixels = new Color[texture.width * texture.height];
                for (int j = 0; j < clearPixels.Length; j++)
                    clearPixels[j] = Color.clear;
                pieces[i].SetPixels(clearPixels);
            }

            // Step 3: 把图像分配给最近中心的碎片
            for (int x = 0; x < texture.width; x++)
            {
                for (int y = 0; y < texture.height; y++)
                {
                    Color c = texture.GetPixel(x, y);
                    float minDist = float.MaxValue;
                    int nearestIndex = 0;

                    // Nearest seed by Euclidean distance, checked against every seed; the strict
                    // comparison gives ties to the lower index. Cost is width × height × numCells
                    // distance checks.
                    for (int i = 0; i < centers.Count; i++)
                    {
                        float dist = Vector2Int.Distance(centers[i], new Vector2Int(x, y));
                        if (dist < minDist)
                        {
                            minDist = dist;
                            nearestIndex = i;
                        }
                    }
                    pieces[nearestIndex].SetPixel(x, y, c);
                }
            }

            // Step 4: 生成碎片对象
            for (int i = 0; i < numCells; i++)
            {
                // Apply uploads the SetPixel changes; without it the sprite would show the texture
                // as it was before editing.
                pieces[i].Apply();
                Rect rect = new Rect(0, 0, texture.width, texture.height);
                // Centre pivot and the same full rect for every piece, so with localPosition zero
                // all pieces overlap exactly over the parent.
                Sprite sprite = Sprite.Create(pieces[i], rect, new Vector2(0.5f, 0.5f), 100);

                GameObject go = new GameObject("piece_" + i);
                SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
                // The SpriteRenderer colour multiplies the sprite, so pieces render black at half
                // opacity.
                sr.color = new Color(0, 0, 0, 0.5f);
                sr.sortingOrder = 10; // 设置排序顺序
                go.transform.SetParent(transform); // 设置碎片为当前对象的子对象
                go.transform.localPosition = Vector2.zero; // 碎片位置相对父对象
                go.transform.localScale = Vector3.one; // 保持缩放一致
                sr.sprite = sprite;

                Rigidbody2D rb = go.AddComponent<Rigidbody2D>();
                // Zero gravity keeps pieces still until a fly-out method sets gravityScale.
                rb.gravityScale = 0;
                imageList.Add((centers[i] - imageCenter).normalized, rb);
            }
        }

        /// <summary>
        /// Puts each piece back at the parent origin with no rotation, motion or gravity, ready for
        /// another fly-out.
        /// </summary>
        public void Reset()
        {
            foreach (var item in imageList)
            {
                Rigidbody2D rigidbody2D = item.Value;
                rigidbody2D.transform.localPosition = Vector3.zero;
                rigidbody2D.transform.localRotation = Quaternion.identity;
                rigidbody2D.transform.localScale = Vector3.one;
                rigidbody2D.gravityScale = 0f;
                rigidbody2D.velocity = Vector3.zero;
                rigidbody2D.angularVelocity = 0f;
            }
        }

        /// <summary>
        /// 获取非透明像素的中心点
        /// </summary>
        private Vector2 GetPixelCenter(Texture2D texture, float alphaThreshold = 0.1f)
        {
            // GetPixels is row-major from the bottom row, so index y * width + x is pixel (x, y).
            // Fragment pixels never assigned are Color.clear and fall under the threshold, so the
            // average covers only the piece's own opaque area.
            Color[] pixels = texture.GetPixels();
            int width = texture.width;
            int height = texture.height;

            long sumX = 0, sumY = 0, count = 0;

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color pixel = pixels[y * width + x];
                    if (pixel.a > alphaThreshold)
                    {
                        sumX += x;
                        sumY += y;
                        count++;
                    }
                }
            }
            // With no pixel over the threshold the geometric centre is returned, which makes the
            // direction in GetAllDir a zero vector.
            if (count == 0)
                return new Vector2(width / 2f, height / 2f); // fallback
            return new Vector2((float)sumX / count, (float)sumY / count);
        }

        /// <summary>
        /// Each piece gets its own random force and torque; the Key is a unit vector, so the force
        /// magnitude equals curFlyForce, between flyForceMin and flyForceMax.
        /// </summary>
        public void RandomFlyOutAndFall()
        {
            foreach (var item in imageList)
            {
                Rigidbody2D rigidbody2D = item.Value;
                rigidbody2D.gravityScale = gravityScale;
                rigidbody2D.angularDrag = 0.5f;
                curFlyForce = Random.Range(flyForceMin, flyForceMax);
                rigidbody2D.AddForce(item.Key * curFlyForce);
                curTorque = Random.Range(torqueMin, torqueMax);
                rigidbody2D.AddTorque(curTorque);
            }
        }

        /// <summary>
        /// Same push as RandomFlyOutAndFall but with the stored curFlyForce and curTorque for every
        /// piece, so all pieces get one force and one torque.
        /// </summary>
        public void FlyOutAndFall()
        {
            foreach (var item in imageList)
            {
                Rigidbody2D rigidbody2D = item.Value;
                rigidbody2D.gravityScale = gravityScale;
                rigidbody2D.angularDrag = 0.5f;
                rigidbody2D.AddForce(item.Key * curFlyForce);
                rigidbody2D.AddTorque(curTorque);
            }
        }

        /// <summary>
        /// Rebuilds dirList from the opaque-pixel centroid of each child's texture rather than from
        /// seeds, reading children instead of imageList; every child needs a SpriteRenderer with a
        /// sprite.
        /// </summary>
        public void GetAllDir()
        {
            dirList = new List<Vector3>();
            Texture2D texture = source.sprite.texture;
            Vector2 imageCenter = new Vector2(texture.width / 2f, texture.height / 2f);
            for (int i = 0; i < transform.childCount; i++)
            {
                SpriteRenderer spriteRenderer = transform.GetChild(i).GetComponent<SpriteRenderer>();
                Vector2 dir = (GetPixelCenter(spriteRenderer.sprite.texture) - imageCenter).normalized;
                dirList.Add(dir);
            }
        }

        /// <summary>
        /// Pushes child i along dirList[i], so dirList needs at least as many entries as there are
        /// children.
        /// </summary>
        public void FlyOutAndFallAndDisable()
        {
            gameObject.SetActive(true);
            for (int i = 0; i < transform.childCount; i++)
            {
                Rigidbody2D rb = transform.GetChild(i).GetComponent<Rigidbody2D>();
                rb.gravityScale = gravityScale;
                rb.angularDrag = 0.5f;
                rb.AddForce(dirList[i] * curFlyForce);
                rb.AddTorque(curTorque);
            }
            // The callback given to DelayExecute with 5f hides the object and returns the pieces
            // to rest through Reset.
            this.DelayExecute(5f, () =>
            {
                gameObject.SetActive(false);
                Reset();
            });

        }

        /// <summary>
        /// Writes each fragment to a PNG named after its GameObject under a fixed folder in
        /// Application.dataPath; File.WriteAllBytes needs that folder to exist.
        /// </summary>
        public void Save()
        {
            foreach (var item in imageList)
            {
                SpriteRenderer spriteRenderer = item.Value.GetComponent<SpriteRenderer>();
                SaveSprite(spriteRenderer.sprite, Application.dataPath + "/Sprites/Map/NewLevel/Map5/Map5-3/Frag/" + item.Value.transform.name + ".png");
            }
        }

        private void ClearOldImage()
        {
            // Iterates backwards because DestroyImmediate removes the child at once and shifts the
            // later indexes.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }
        }

        #region SAVE PNG
        Texture2D SpriteToTexture2D(Sprite sprite)
        {
            if (sprite == null)
                return null;

            Texture2D originalTexture = sprite.texture;
            // The crop rectangle comes from the source sprite, not the argument; pieces share the
            // source texture size, so each is cropped at that same region.
            Rect textureRect = source.sprite.textureRect;

            Color[] pixels = originalTexture.GetPixels(
                (int)textureRect.x,
                (int)textureRect.y,
                (int)textureRect.width,
                (int)textureRect.height
            );

            // A fresh RGBA32 texture without mipmaps, so EncodeToPNG receives exactly the cropped
            // pixels.
            Texture2D newTexture = new Texture2D(
                (int)textureRect.width,
                (int)textureRect.height,
                TextureFormat.RGBA32,
                false
            );
            newTexture.SetPixels(pixels);
            newTexture.Apply();

            return newTexture;
        }

        void SaveTextureToPNG(Texture2D tex, string filePath)
        {
            byte[] pngData = tex.EncodeToPNG();
            File.WriteAllBytes(filePath, pngData);
            Debug.Log("保存完成: " + filePath);
        }

        void SaveSprite(Sprite sprite, string savePath)
        {
            Texture2D tex = SpriteToTexture2D(sprite);
            if (tex != null)
            {
                SaveTextureToPNG(tex, savePath);
            }
        }

        /// <summary>
        /// Writes a full-size PNG that is transparent except for pieceRect, copied at the same
        /// coordinates, so the saved piece keeps its place relative to the whole image.
        /// </summary>
        public void SaveSpritePiece(Texture2D texture, Rect pieceRect, string path)
        {
            // 创建原图尺寸的图像
            int width = texture.width;
            int height = texture.height;
            Texture2D pieceTexture = new Texture2D(width, height, TextureFormat.RGBA32, false);

            // 初始化为透明
            Color[] clearPixels = new Color[width * height];
            for (int i = 0; i < clearPixels.Length; i++)
                clearPixels[i] = new Color(0, 0, 0, 0);
            pieceTexture.SetPixels(clearPixels);

            // 拷贝碎片区域像素
            int x = Mathf.RoundToInt(pieceRect.x);
            int y = Mathf.RoundToInt(pieceRect.y);
            int w = Mathf.RoundToInt(pieceRect.width);
            int h = Mathf.RoundToInt(pieceRect.height);

            // The same rounded coordinates are used for reading and writing, so the region lands
            // where it was in the source.
            Color[] pixels = texture.GetPixels(x, y, w, h);
            pieceTexture.SetPixels(x, y, w, h, pixels);

            pieceTexture.Apply();

            // 编码并保存为 PNG
            byte[] bytes = pieceTexture.EncodeToPNG();
            File.WriteAllBytes(path, bytes);

            Debug.Log("Saved piece to " + path);
        }
        #endregion
    }
}
