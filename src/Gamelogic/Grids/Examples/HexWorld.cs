/*
 * Turns a flat-hex grid into a terrain bar graph by scaling each cell's block vertically to a
 * height read from a texture. InitGrid maps every grid point into the texture's pixel rectangle,
 * samples the red channel there, and stretches the block on Y.
 */
using Gamelogic.Grids;
using UnityEngine;

namespace Gamelogic.Grids.Examples
{
	/// <summary>
	/// A bar graph that shows the height of the terrain.
	/// </summary>
	public class HexWorld : GridBehaviour<FlatHexPoint>
	{
		public Texture2D heightMap;

		#region Methods
		public override void InitGrid()
		{
			Rect grid2DRect = new Rect(0, 0, heightMap.width, heightMap.height);
			FlatHexMap hexMap = new FlatHexMap(new Vector2(80, 69));

			var imageMap = new ImageMap<FlatHexPoint>(grid2DRect, Grid, hexMap);

			foreach (var p in Grid)
			{
				int xp = Mathf.FloorToInt(imageMap[p].x);
				int yp = Mathf.FloorToInt(imageMap[p].y);

				Color col = heightMap.GetPixel(xp, yp);
				// Red runs 0 to 1, so heights run 0 to 4; red 0.5 gives 2.
				float height = (col.r) * 4;

				// Keeps the scale nonzero, so a black pixel still leaves a thin block.
				if (height <= 0) height = 0.01f;

				var block = Grid[p];

				if (block == null)
				{
					Debug.LogWarning("block is null " + p);
					continue;
				}

				block.transform.localScale = new Vector3(1, height, 1);
			}
		}

		#endregion
	}
}
