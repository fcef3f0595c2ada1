using System.Collections.Generic;
using Base;
using TempleDeath;

public class GameplayScreen : GameScreen
{
    public GameplayScreen()
    {
    }

    public GameplayScreen(EGamerLevel a_gamerLevel)
    {
    }

    public IEnumerable<CheatManager> GetActiveCheats()
    {
        return new List<CheatManager>();
    }
}
