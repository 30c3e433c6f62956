// Stand-in for the game's own classes: the controller keeps only a count of the player's missing limbs.
using Unity.Netcode;

public class DismembermentController : NetworkBehaviour
{
    public int MissingLimbs;

    public void FixRpc() => MissingLimbs--;

    public void TryRegrowLimbs() => MissingLimbs--;

    public void ResetAllRpc() => MissingLimbs = 0;
}

public class PlayerHealth : NetworkBehaviour
{
    // The game's own respawn handling.
    public void OnRespawned()
    {
    }
}

public class PlayerNetworking : NetworkBehaviour
{
    public DismembermentController Dismemberment;
}
