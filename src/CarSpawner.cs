/*
 * Reads key bindings from an ini file once, in the constructor, and keeps them in fields; after
 * that, all work happens in OnKeyUp, since the tick and key-down handlers are empty. Each released
 * key is compared against every binding in turn. A match spawns a vehicle five units in front of
 * the player's character, clears the wanted level, or repairs and washes the vehicle the character
 * is in. Each action shows an on-screen notification, except when the repair key is pressed on
 * foot.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

public class CarSpawner : Script
{
    /// <summary>
    /// Only the constructor reads from this; changing the ini later does not change the stored
    /// bindings.
    /// </summary>
    private ScriptSettings config;

    //Settings Begins
    string text;
    //----MENU CONTROLS----

    Keys carbonizzareKey;
    //----MENU CONTROLS----
    Keys buzzardKey;
    Keys removeWantedLevelKey;
    Keys ruiner2000Key;
    Keys zentornoKey;
    Keys bati2Key;
    Keys le7bKey;
    Keys blazer5Key;
    Keys sanchezKey;
    Keys shotaroKey;
    Keys fixAndCleanCarKey;
    //Settings Ends

    public CarSpawner()
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;
        KeyUp += OnKeyUp;
        Interval = 10; // This changes the tick Interval in ms.


        // The path is relative, so the ini is expected in the scripts folder next to this script.
        config = ScriptSettings.Load("scripts\\CarSpawner.ini");

        // The second argument must match the entry name in the ini's Settings section exactly. The
        // third argument is the default binding used when no entry is found.
        carbonizzareKey = config.GetValue<Keys>("Settings", "Spawn Carbonizzare", Keys.J);
        ruiner2000Key = config.GetValue<Keys>("Settings", "Spawn Ruiner 2000", Keys.NumPad0);
        zentornoKey = config.GetValue<Keys>("Settings", "Spawn Zentorno", Keys.NumPad1);
        bati2Key = config.GetValue<Keys>("Settings", "Spawn Bati2", Keys.NumPad2);
        le7bKey = config.GetValue<Keys>("Settings", "Spawn Le7b", Keys.NumPad3);
        blazer5Key = config.GetValue<Keys>("Settings", "Spawn Blazer5", Keys.NumPad4);
        sanchezKey = config.GetValue<Keys>("Settings", "Spawn Sanchez", Keys.NumPad5);
        shotaroKey = config.GetValue<Keys>("Settings", "Spawn Shotaro", Keys.NumPad6);
        buzzardKey = config.GetValue<Keys>("Settings", "Spawn Buzzard", Keys.K);
        removeWantedLevelKey = config.GetValue<Keys>("Settings", "Remove Wanted Level", Keys.L);
        fixAndCleanCarKey = config.GetValue<Keys>("Settings", "Fix And Clean Car", Keys.I);
    }

    void OnTick(object sender, EventArgs e)
    {


    }

    void OnKeyDown(object sender, KeyEventArgs e)
    {

    }

    void OnKeyUp(object sender, KeyEventArgs e)
    {
        // These are independent ifs, not else-ifs, so if the ini binds two actions to the same
        // key, one release fires both.
        if (e.KeyCode == carbonizzareKey)
        {
            // ForwardVector is a unit direction, so this is a point five units straight ahead at
            // the character's own height. For example, a character at (100, 200, 30) facing +Y
            // gives (100, 205, 30).
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Carbonizzare = World.CreateVehicle(VehicleHash.Carbonizzare, vPosition);
            UI.Notify("Carbonizzare Spawned");
            


        }
        if (e.KeyCode == ruiner2000Key)
        {
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Ruiner2000 = World.CreateVehicle(VehicleHash.Ruiner2000, vPosition);
            UI.Notify("Ruiner 2000 Spawned");
            

        }
        if (e.KeyCode == zentornoKey)
        {
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Zentorno = World.CreateVehicle(VehicleHash.Zentorno, vPosition);
            UI.Notify("Zentorno Spawned");

        }
        if (e.KeyCode == bati2Key)
        {
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Bati2 = World.CreateVehicle(VehicleHash.Bati2, vPosition);
            UI.Notify("Bati2 Spawned");
  
        }
        if (e.KeyCode == le7bKey)
        {
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Le7b = World.CreateVehicle(VehicleHash.Le7b, vPosition);
            UI.Notify("Le7b Spawned");

        }
        // The helicopter is placed the same way as the cars, five units ahead at ground height
        // rather than in the air.
        if (e.KeyCode == buzzardKey)
        {
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Buzzard = World.CreateVehicle(VehicleHash.Buzzard, vPosition);
            UI.Notify("Buzzard Spawned");

        }
        if (e.KeyCode == blazer5Key)
        {
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Blazer5 = World.CreateVehicle(VehicleHash.Blazer5, vPosition);
            UI.Notify("Blazer5 Spawned");

        }
        if (e.KeyCode == sanchezKey)
        {
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Sanchez = World.CreateVehicle(VehicleHash.Sanchez, vPosition);
            UI.Notify("Sanchez Spawned");

        }
        if (e.KeyCode == shotaroKey)
        {
            Vector3 vPosition = Game.Player.Character.Position + Game.Player.Character.ForwardVector * 5f;
            Vehicle Shotaro = World.CreateVehicle(VehicleHash.Shotaro, vPosition);
            UI.Notify("Shotaro Spawned");

        }
        // The notification below appears even when the level was already zero and nothing was
        // changed.
        if (e.KeyCode == removeWantedLevelKey)
        {
            if (Game.Player.WantedLevel == 0)
            {

            }
            else
            {
                Game.Player.WantedLevel = 0;
            }
            UI.Notify("Wanted Level Removed");
        }
        if (e.KeyCode == fixAndCleanCarKey)
        {
            // CurrentVehicle is null when the character is on foot; then nothing happens and no
            // notification is shown.
            var Car = Game.Player.Character.CurrentVehicle;
            if (Car != null)
            {
                // Repair restores the vehicle's condition, and Wash then cleans it.
                Car.Repair();
                Car.Wash();
                UI.Notify("Clean and pristine");
            }
        }
    }
}
