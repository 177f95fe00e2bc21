using UnityEngine;
namespace Ceto {
	using Common.Containers.Interpolation;

    /// <summary>
    /// This class provides methods to generate height maps and masks from terrains.
    /// </summary>
    public static class ShoreMaskGenerator {

        /// <summary>
        /// Create a heightmap the same size as the terrain by extracting it's height 
        /// data.
        /// </summary>
        /// <param name="terrain">Terrain to create a heightmap for.</param>
        /// <returns>A heightmap created from the terrain.</returns>
		public static float[] CreateHeightMap(Terrain terrain) {
			var data = terrain.terrainData;
			var resolution = data.heightmapResolution;
			var size = data.heightmapScale;

			// GetHeights returns values normalized to 0..1, indexed [y, x], covering the full
			// resolution square.
			float[,] heights = data.GetHeights(0,0,resolution,resolution);

			float[] heightMap = new float[resolution * resolution];

			for(int y=0; y<resolution; y++) {
				for(int x=0; x<resolution; x++) {
                    // Converts each sample to world height, row by row. For example, normalized
                    // 0.25 with scale.y 600 and terrain y -100 gives 50.
                    heightMap[x + y * resolution] = heights[y, x] * size.y + terrain.transform.position.y;
				}
			}

			return heightMap;
		}

		/// <summary>
		/// Create a shore mask from a height map.
		/// </summary>
		/// <param name="heightMap">Heightmap to generate the shore mask from.</param>
        /// <param name="size">Width and height of the generated shore mask texture.</param>
		/// <param name="shoreLevel">Height at which to create the mask. The spread will be centered around this height.</param>
		/// <param name="spread">Distance in meters to spread the mask from the shore level.</param>
        /// <param name="format">The texture format to use for the shore mask.</param>
        /// <returns>A texture2d containing a shore mask for Ceto's shore mask rendering component.</returns>
        public static Texture2D CreateMask(float[] heightMap, int size, float shoreLevel, float spread, TextureFormat format) {
			// The texture has no mipmaps and uses linear color space, so mask values are stored
			// without gamma conversion.
			var tex = new Texture2D(size, size, format, false, true);
			tex.filterMode = FilterMode.Bilinear;
			
            // heightMap must hold at least size * size samples, laid out as x + y * size.
            var area = size * size;

			var cols = new Color[area];
			for(int i=0; i<area; i++) {
				// This is the depth below shore level, capped at spread. Heights at or above the
				// shore give 0.
				float v = Mathf.Clamp(shoreLevel - heightMap[i],0,spread);
				// Spread must be non-zero. With shoreLevel 0 and spread 10, a height of -4 gives 1
				// - 4/10 = 0.6. At or above the shore gives 1, and 10 or more below gives 0.
				v = 1.0f - (v/spread);
				cols[i].r = v;
				cols[i].g = v;
				cols[i].b = v;
				cols[i].a = v;
			}
			
			tex.SetPixels(cols);
			tex.Apply();
			
			return tex;
		}

        /// <summary>
        /// Create a shore mask from an interpolated height map.
        /// </summary>
        /// <param name="heightMap">Interpolated heightmap to generate the shore mask from.</param>
        /// <param name="width">The width of the generated shore mask texture.</param>
        /// <param name="height">The height of the generated shore mask texture.</param>
        /// <param name="shoreLevel">Height at which to create the mask. The spread will be centered around this height.</param>
        /// <param name="spread">Distance in meters to spread the mask from the shore level.</param>
        /// <param name="format">The texture format to use for the shore mask.</param>
        /// <returns>A texture2d containing a shore mask for Ceto's shore mask rendering component.</returns>
        public static Texture2D CreateMask(InterpolatedArray2f heightMap, int width, int height, float shoreLevel, float spread, TextureFormat format) {
            var tex = new Texture2D(width, height, format, false, true);
            tex.filterMode = FilterMode.Bilinear;

            var cols = new Color[width * height];

            // When the sizes match, samples are read straight from Data using the same x + y *
            // width layout, with no interpolation.
            bool onlyResample = (width == heightMap.SX && height == heightMap.SY);

            for (int y = 0; y < height; y++) {
                for (int x = 0; x < width; x++) {
                    int i = x + y * width;

                    float outV = 0;
                    if (onlyResample)
                        outV = Mathf.Clamp(shoreLevel - heightMap.Data[i], 0, spread);
                    else {
                        // Dividing by width - 1 maps the first and last pixel to exactly 0 and 1.
                        // Resampling needs width and height above 1.
                        float u = (float)x / (float)(width - 1);
                        float v = (float)y / (float)(height - 1);

                        outV = Mathf.Clamp(shoreLevel - heightMap.Get(u, v, 0), 0, spread);
                    }

                    outV = 1.0f - (outV / spread);
                    cols[i].r = outV;
                    cols[i].g = outV;
                    cols[i].b = outV;
                    cols[i].a = outV;
                }
            }

            tex.SetPixels(cols);
            tex.Apply();

            return tex;
        }

        /// <summary>
        /// Generate a shore clip mask from a heightmap.
        /// </summary>
        /// <param name="heightMap">Heightmap to generate the shore clip mask from.</param>
        /// <param name="size">Width and height of the generated shore clip mask texture.</param>
        /// <param name="shoreLevel">Height at which to clip the ocean above.</param>
        /// <param name="format">The texture format to use for the shore clip mask.</param>
        /// <returns>A texture2d containing a shore clip mask for Ceto's shore clip mask rendering component.</returns>
        public static Texture2D CreateClipMask(float[] heightMap, int size, float shoreLevel, TextureFormat format) {
			var tex = new Texture2D(size, size, format, false, true);
			tex.filterMode = FilterMode.Bilinear;
			
            var area = size * size;
			
			var cols = new Color[area];
			for(int i=0; i<area; i++) {
				// Any height above shore level becomes 1 after the next step, and everything at or
				// below stays 0, so the clip mask is binary.
				float v = Mathf.Clamp(heightMap[i]-shoreLevel,0,1);
				if(v > 0)
					v = 1;
				cols[i].r = v;
				cols[i].g = v;
				cols[i].b = v;
				cols[i].a = v;
			}
			
			tex.SetPixels(cols);
			tex.Apply();
			
			return tex;
		}

        /// <summary>
        /// Generate a shore clip mask from an interpolated heightmap.
        /// </summary>
        /// <param name="heightMap">Interpolated heightmap to generate the shore clip mask from.</param>
        /// <param name="width">Width of the generated shore clip mask texture.</param>
        /// <param name="height">Height of the generated shore clip mask texture.</param>
        /// <param name="shoreLevel">Height at which to clip the ocean above.</param>
        /// <param name="format">The texture format to use for the shore clip mask.</param>
        /// <returns>A texture2d containing a shore clip mask for Ceto's shore clip mask rendering component.</returns>
        public static Texture2D CreateClipMask(InterpolatedArray2f heightMap, int width, int height, float shoreLevel, TextureFormat format) {
            var tex = new Texture2D(width, height, format, false, true);
            tex.filterMode = FilterMode.Bilinear;

            var cols = new Color[width * height];

            var onlyResample = (width == heightMap.SX && height == heightMap.SY);

            for (int y = 0; y < height; y++) {
                for (int x = 0; x < width; x++) {
                    int i = x + y * width;

                    float outV = 0;
                    if (onlyResample) {
                        outV = Mathf.Clamp(heightMap.Data[i] - shoreLevel, 0, 1);
                    }
                    else {
                        var u = (float)x / (float)(width - 1);
                        var v = (float)y / (float)(height - 1);

                        outV = Mathf.Clamp(heightMap.Get(u, v, 0) - shoreLevel, 0, 1);
                    }
                    // This follows the same binary rule as the flat version: above shore level is
                    // 1, otherwise 0.
                    if (outV > 0)
                        outV = 1;
                    cols[i].r = outV;
                    cols[i].g = outV;
                    cols[i].b = outV;
                    cols[i].a = outV;
                }
            }

            tex.SetPixels(cols);
            tex.Apply();

            return tex;
        }
    }
}
