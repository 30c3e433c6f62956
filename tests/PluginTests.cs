/*
 * Loads the plug-in once in the static constructor, with console output captured, then drives the
 * game stubs and checks limb counts and the logged text. The patches and the captured log are
 * process-wide, so every test works against that one loaded plug-in and searches the log as it has
 * grown across tests.
 */
using HarmonyLib;
using PermanentDismembermentMod;
using UnityEngine;
using Xunit;

// One class, so its tests take turns on the process-wide patches and console.
public class PluginTests
{
    private static readonly StringWriter Log = new StringWriter();

    static PluginTests()
    {
        // Output must be redirected before the plug-in loads, or its startup messages escape the
        // captured log.
        Console.SetOut(Log);
        new GameObject().AddComponent<PermanentDismembermentPlugin>();
    }

    private static PlayerHealth Player(bool isServer, DismembermentController limbs)
    {
        GameObject player = new GameObject();
        player.AddComponent<PlayerNetworking>().Dismemberment = limbs;
        PlayerHealth health = player.AddComponent<PlayerHealth>();
        health.IsServer = isServer;
        return health;
    }

    [Fact]
    public void SeveredLimbStaysLost()
    {
        DismembermentController limbs = new DismembermentController { MissingLimbs = 2 };
        limbs.FixRpc();
        limbs.TryRegrowLimbs();
        // Unpatched, the two calls would lower the count from 2 to 0.
        Assert.Equal(2, limbs.MissingLimbs);
        Assert.Contains("успешно", Log.ToString());
        Assert.Contains("заблокирована", Log.ToString());
    }

    [Fact]
    public void RespawnGivesLimbsBackOnServerOnly()
    {
        DismembermentController server = new DismembermentController { MissingLimbs = 2 };
        DismembermentController client = new DismembermentController { MissingLimbs = 2 };
        Player(true, server).OnRespawned();
        Player(false, client).OnRespawned();
        // Only the server's respawn clears the count.
        Assert.Equal(0, server.MissingLimbs);
        Assert.Equal(2, client.MissingLimbs);
        // Without a controller, or without PlayerNetworking, respawn goes through.
        Player(true, null).OnRespawned();
        PlayerHealth alone = new GameObject().AddComponent<PlayerHealth>();
        alone.IsServer = true;
        alone.OnRespawned();
    }

    [Fact]
    public void FailedPatchIsLoggedAndLoadingGoesOn()
    {
        Harmony harmony = new Harmony("tests");
        // A prefix that throws makes every class patch fail during the second plug-in load below.
        harmony.Patch(typeof(PatchClassProcessor).GetMethod("Patch"), new HarmonyMethod(Fail));
        new GameObject().AddComponent<PermanentDismembermentPlugin>();
        // Removing it right away lets later loads patch normally.
        harmony.UnpatchAll(harmony.Id);
        Assert.Contains("Harmony патчей: patch failed", Log.ToString());
    }

    private static void Fail() => throw new InvalidOperationException("patch failed");
}
