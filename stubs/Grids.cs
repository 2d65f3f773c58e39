// Stand-in for the Gamelogic Grids add-on: only the types HexWorld uses. A GridBehaviour holds
// its grid (points and the cell at each point, filled by the host as the grid builder would) and
// calls InitGrid when it starts; FlatHexMap places flat-topped hex points in world space and
// ImageMap scales the grid's world bounds onto an image rectangle.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Gamelogic.Grids
{
    public struct FlatHexPoint
    {
        public readonly int X, Y;

        public FlatHexPoint(int x, int y) { X = x; Y = y; }

        public override string ToString() => "(" + X + ", " + Y + ")";
    }

    public class Grid<TPoint> : IEnumerable<TPoint>
    {
        readonly Dictionary<TPoint, Component> cells = new Dictionary<TPoint, Component>();

        // The cell at a point, null when the point has no cell.
        public Component this[TPoint point]
        {
            get => cells.TryGetValue(point, out var c) ? c : null;
            set => cells[point] = value;
        }

        public IEnumerator<TPoint> GetEnumerator() => cells.Keys.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class GridBehaviour<TPoint> : MonoBehaviour
    {
        public Grid<TPoint> Grid = new Grid<TPoint>();

        public virtual void InitGrid()
        {
        }

        void Start() => InitGrid();
    }

    public interface IMap<TPoint>
    {
        Vector2 this[TPoint point] { get; }
    }

    public class FlatHexMap : IMap<FlatHexPoint>
    {
        readonly Vector2 cellSize;

        public FlatHexMap(Vector2 cellDimensions) { cellSize = cellDimensions; }

        // Flat-topped hexes: columns are 3/4 of a cell apart, odd columns half a cell higher.
        public Vector2 this[FlatHexPoint p] => new Vector2(p.X * cellSize.x * 0.75f, (p.Y + p.X * 0.5f) * cellSize.y);
    }

    public class ImageMap<TPoint> : IMap<TPoint>
    {
        readonly Rect image;
        readonly IMap<TPoint> map;
        readonly Vector2 min, max;

        public ImageMap(Rect imageRect, IEnumerable<TPoint> grid, IMap<TPoint> map)
        {
            image = imageRect;
            this.map = map;
            var world = grid.Select(p => map[p]).ToList();
            min = new Vector2(world.Min(v => v.x), world.Min(v => v.y));
            max = new Vector2(world.Max(v => v.x), world.Max(v => v.y));
        }

        public Vector2 this[TPoint point]
        {
            get
            {
                Vector2 w = map[point];
                return new Vector2(image.x + Scale(w.x, min.x, max.x) * image.width, image.y + Scale(w.y, min.y, max.y) * image.height);
            }
        }

        static float Scale(float v, float lo, float hi) => hi > lo ? (v - lo) / (hi - lo) : 0;
    }
}
