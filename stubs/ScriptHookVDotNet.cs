// Stand-in for ScriptHookVDotNet 2 and the game GTA V, which cannot run here: only the members that
// src/CarSpawner.cs calls. One player stands at (0, 0, 0) facing +Y; what the game would show is
// written to standard output. Main stands for the script host and presses the keys typed on stdin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GTA.Math;
using GTA.Native;

namespace GTA.Math
{
    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 operator +(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static Vector3 operator *(Vector3 vector, float scale)
        {
            return new Vector3(vector.X * scale, vector.Y * scale, vector.Z * scale);
        }

        public override string ToString()
        {
            return "(" + X + ", " + Y + ", " + Z + ")";
        }
    }
}

namespace GTA.Native
{
    public enum VehicleHash
    {
        Carbonizzare, Ruiner2000, Zentorno, Bati2, Le7b, Buzzard, Blazer5, Sanchez, Shotaro
    }
}

namespace GTA
{
    public class ScriptSettings
    {
        private Dictionary<string, string> values = new Dictionary<string, string>();

        public static ScriptSettings Load(string path)
        {
            var settings = new ScriptSettings();
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(path))
                return settings;
            string section = "";
            foreach (string line in File.ReadAllLines(path).Select(l => l.Trim()))
            {
                int equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2).Trim();
                else if (equals > 0)
                    settings.values[section + "]" + line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return settings;
        }

        // Parses an enum value by its name, case ignored.
        internal static bool TryParseName<T>(string text, out T value)
        {
            string name = Enum.GetNames(typeof(T)).FirstOrDefault(n => n.Equals(text, StringComparison.OrdinalIgnoreCase));
            value = name == null ? default(T) : (T)Enum.Parse(typeof(T), name);
            return name != null;
        }

        public T GetValue<T>(string section, string name, T defaultValue)
        {
            string text;
            T value;
            if (values.TryGetValue(section + "]" + name, out text) && TryParseName(text, out value))
                return value;
            return defaultValue;
        }
    }

    public class Vehicle
    {
        public VehicleHash Model { get; private set; }

        public Vehicle(VehicleHash model)
        {
            Model = model;
        }

        /// <summary>
        /// Only writes a line in this stub; in the game, Repair also restores the vehicle's body
        /// and engine.
        /// </summary>
        public void Repair()
        {
            Console.WriteLine(Model + " repaired");
        }

        /// <summary>
        /// Only writes a line in this stub; in the game, Wash clears the vehicle's dirt.
        /// </summary>
        public void Wash()
        {
            Console.WriteLine(Model + " washed");
        }
    }

    public class Ped
    {
        /// <summary>
        /// Fixed values in this stub, whereas a game ped reports where it actually stands and which
        /// way it faces.
        /// </summary>
        public Vector3 Position { get; } = new Vector3(0, 0, 0);
        public Vector3 ForwardVector { get; } = new Vector3(0, 1, 0);
        // Null while on foot.
        public Vehicle CurrentVehicle { get; set; }
    }

    public class Player
    {
        private int wantedLevel;

        public Ped Character { get; } = new Ped();

        public int WantedLevel
        {
            get { return wantedLevel; }
            set
            {
                wantedLevel = value;
                Console.WriteLine("Wanted level " + value);
            }
        }
    }

    public static class Game
    {
        /// <summary>
        /// Settable in this stub, so a fresh player can be swapped in; in ScriptHookVDotNet,
        /// Game.Player has only a getter.
        /// </summary>
        public static Player Player { get; set; } = new Player();
    }

    public static class World
    {
        public static List<Vehicle> Vehicles = new List<Vehicle>();

        public static Vehicle CreateVehicle(VehicleHash model, Vector3 position)
        {
            var vehicle = new Vehicle(model);
            Vehicles.Add(vehicle);
            Console.WriteLine(model + " created at " + position);
            return vehicle;
        }
    }

    public static class UI
    {
        public static void Notify(string message)
        {
            Console.WriteLine(message);
        }
    }

    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public int Interval { get; set; }

        // Host side: a key press as the game hands it to the script.
        public void PressKey(Keys key)
        {
            var args = new KeyEventArgs(key);
            KeyDown?.Invoke(this, args);
            KeyUp?.Invoke(this, args);
        }
    }

    static class ScriptHost
    {
        static void Main()
        {
            List<Script> scripts = typeof(Script).Assembly.GetTypes()
                .Where(type => type.IsSubclassOf(typeof(Script)) && !type.IsAbstract)
                .Select(type => (Script)Activator.CreateInstance(type)).ToList();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                Keys key;
                int level;
                if (line == "enter")
                    Game.Player.Character.CurrentVehicle = World.Vehicles.LastOrDefault();
                else if (line.StartsWith("wanted ") && int.TryParse(line.Substring(7), out level))
                    Game.Player.WantedLevel = level;
                else if (ScriptSettings.TryParseName(line, out key))
                    scripts.ForEach(script => script.PressKey(key));
                else
                    Console.WriteLine("Unknown key: " + line);
            }
        }
    }
}
