/*
 * Drives the CarSpawner script through the stub host: each test captures what one key press writes
 * to standard output and compares it with the expected lines. The constructor gives every test a
 * fresh Game.Player, but World.Vehicles is never cleared, so vehicles from earlier tests stay in
 * that list. One test rewrites the shipped ini and restores it in a finally block, because
 * CarSpawner reads its bindings when constructed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GTA;
using Xunit;

public class CarSpawnerTests
{
    const string Ini = "scripts/CarSpawner.ini";

    public CarSpawnerTests()
    {
        Game.Player = new Player();
    }

    static string Press(Script script, Keys key)
    {
        // The "\n" line ending keeps the expected strings the same on every platform.
        var output = new StringWriter { NewLine = "\n" };
        Console.SetOut(output);
        script.PressKey(key);
        return output.ToString();
    }

    [Theory]
    [InlineData(Keys.J, "Carbonizzare", "Carbonizzare")]
    [InlineData(Keys.NumPad0, "Ruiner2000", "Ruiner 2000")]
    [InlineData(Keys.NumPad1, "Zentorno", "Zentorno")]
    [InlineData(Keys.NumPad2, "Bati2", "Bati2")]
    [InlineData(Keys.NumPad3, "Le7b", "Le7b")]
    [InlineData(Keys.NumPad4, "Blazer5", "Blazer5")]
    [InlineData(Keys.NumPad5, "Sanchez", "Sanchez")]
    [InlineData(Keys.NumPad6, "Shotaro", "Shotaro")]
    [InlineData(Keys.K, "Buzzard", "Buzzard")]
    public void SpawnsVehicleFiveUnitsInFront(Keys key, string model, string name)
    {
        Assert.Equal(model + " created at (0, 5, 0)\n" + name + " Spawned\n", Press(new CarSpawner(), key));
    }

    [Fact]
    public void IniRebindsKeysAndKeepsDefaultsForMissingOrUnparsableEntries()
    {
        string shipped = File.ReadAllText(Ini);
        // F5 binds both Zentorno and Sanchez, because the stub parses key names without regard to
        // case. Banana does not parse, so Carbonizzare keeps J. Zentorno's old NumPad1 then spawns
        // nothing.
        File.WriteAllText(Ini, "[Settings]\nSpawn Zentorno = F5\nSpawn Sanchez = f5\nSpawn Carbonizzare = Banana\n");
        CarSpawner spawner;
        try
        {
            spawner = new CarSpawner();
        }
        finally
        {
            File.WriteAllText(Ini, shipped);
        }
        Assert.Equal("Zentorno created at (0, 5, 0)\nZentorno Spawned\nSanchez created at (0, 5, 0)\nSanchez Spawned\n", Press(spawner, Keys.F5));
        Assert.Equal("", Press(spawner, Keys.NumPad1));
        Assert.Equal("Carbonizzare created at (0, 5, 0)\nCarbonizzare Spawned\n", Press(spawner, Keys.J));
        Assert.Equal("Wanted Level Removed\n", Press(spawner, Keys.L));
    }

    [Fact]
    public void RemovesWantedLevelAndNotifiesAlsoAtZero()
    {
        var spawner = new CarSpawner();
        Game.Player.WantedLevel = 3;
        Assert.Equal("Wanted level 0\nWanted Level Removed\n", Press(spawner, Keys.L));
        Assert.Equal(0, Game.Player.WantedLevel);
        Assert.Equal("Wanted Level Removed\n", Press(spawner, Keys.L));
    }

    [Fact]
    public void FixesAndCleansTheCarOnlyInOne()
    {
        var spawner = new CarSpawner();
        Assert.Equal("", Press(spawner, Keys.I));
        Press(spawner, Keys.K);
        // Enters the Buzzard that K just spawned, which is the last entry in World.Vehicles.
        Game.Player.Character.CurrentVehicle = World.Vehicles[World.Vehicles.Count - 1];
        Assert.Equal("Buzzard repaired\nBuzzard washed\nClean and pristine\n", Press(spawner, Keys.I));
    }
}
