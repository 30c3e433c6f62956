// Plays the host's part: the mod loader adds the plug-in, then the game makes its calls.
using PermanentDismembermentMod;
using UnityEngine;

new GameObject().AddComponent<PermanentDismembermentPlugin>();

GameObject player = new GameObject();
PlayerHealth health = player.AddComponent<PlayerHealth>();
health.IsServer = true;
DismembermentController limbs = player.AddComponent<DismembermentController>();
player.AddComponent<PlayerNetworking>().Dismemberment = limbs;
limbs.MissingLimbs = 2;

limbs.FixRpc();
Show("FixRpc");
limbs.TryRegrowLimbs();
Show("TryRegrowLimbs");
health.OnRespawned();
Show("OnRespawned");

void Show(string call) => Console.WriteLine($"Missing limbs after {call}: {limbs.MissingLimbs}");
