using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>
    /// Baked indirect light of the map: a grid of colours over the ground (x, z). Receivers get the
    /// colour of the cell they are over, refreshed by Update; without loaded data the light is white.
    /// </summary>
    public static class IndirectLightManager
    {
        static readonly Dictionary<GameObject, Color> s_receivers = new Dictionary<GameObject, Color>();
        static Color[] s_cells;
        static int s_columns, s_rows;
        static float s_x0, s_z0, s_cellSize;

        /// <summary>
        /// Reads the map's IndirectLightData: text, '#' lines skipped; first "x0 z0 cellSize columns
        /// rows", then one line per row (z upwards) of RRGGBB colours separated by spaces.
        /// </summary>
        public static void Load(TextAsset data)
        {
            s_cells = null;
            var lines = new List<string>();
            foreach (var raw in (data != null ? data.text : string.Empty).Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length > 0 && line[0] != '#')
                    lines.Add(line);
            }
            if (lines.Count == 0)
                return;
            string[] head = lines[0].Split(' ');
            s_x0 = float.Parse(head[0], CultureInfo.InvariantCulture);
            s_z0 = float.Parse(head[1], CultureInfo.InvariantCulture);
            s_cellSize = float.Parse(head[2], CultureInfo.InvariantCulture);
            s_columns = int.Parse(head[3]);
            s_rows = int.Parse(head[4]);
            s_cells = new Color[s_columns * s_rows];
            for (int row = 0; row < s_rows; row++)
            {
                string[] hex = lines[row + 1].Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int column = 0; column < s_columns; column++)
                    s_cells[row * s_columns + column] = new Color(Channel(hex[column], 0), Channel(hex[column], 2), Channel(hex[column], 4));
            }
        }

        static float Channel(string hex, int index)
        {
            return int.Parse(hex.Substring(index, 2), NumberStyles.HexNumber) / 255f;
        }

        public static void AddReceiver(GameObject go)
        {
            if (go != null)
                s_receivers[go] = Sample(go.transform.position);
        }

        public static void RemoveReceiver(GameObject go)
        {
            if (go is object)
                s_receivers.Remove(go);
        }

        /// <summary>The receiver's colour as of the last Update; for other objects the colour where they are.</summary>
        public static Color GetColor(GameObject go)
        {
            Color color;
            return s_receivers.TryGetValue(go, out color) ? color : Sample(go.transform.position);
        }

        /// <summary>Drops destroyed receivers and samples the others where they are now.</summary>
        public static void Update()
        {
            foreach (var go in new List<GameObject>(s_receivers.Keys))
            {
                if (go == null)
                    s_receivers.Remove(go);
                else
                    s_receivers[go] = Sample(go.transform.position);
            }
        }

        /// <summary>Forgets the receivers and the map's data.</summary>
        public static void Clear()
        {
            s_receivers.Clear();
            s_cells = null;
        }

        static Color Sample(Vector3 position)
        {
            if (s_cells == null)
                return Color.white;
            int column = Mathf.Clamp((int)Mathf.Floor((position.x - s_x0) / s_cellSize), 0, s_columns - 1);
            int row = Mathf.Clamp((int)Mathf.Floor((position.z - s_z0) / s_cellSize), 0, s_rows - 1);
            return s_cells[row * s_columns + column];
        }
    }
}
