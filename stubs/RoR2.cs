// Stand-in for the game's RoR2 assembly and On.RoR2 hooks, which get the plain bodies as orig
using System;

namespace RoR2
{
    public class Run
    {
        public static Run instance;

        public int participatingPlayerCount;
    }

    public class Interactor
    {
    }

    public class DirectorCard
    {
    }

    public class SceneDirector
    {
        public int interactableCredit;

        public void PopulateScene()
        {
            // The original body is empty here, unlike the game's, which places interactables.
            On.RoR2.SceneDirector.PopulateScene?.Invoke(self => { }, this);
        }
    }

    public class CombatDirector
    {
        public float monsterCredit;

        public void SpendAllCreditsOnMapSpawns()
        {
            On.RoR2.CombatDirector.SpendAllCreditsOnMapSpawns?.Invoke(self => { }, this);
        }

        public void CombatShrineActivation(Interactor interactor, float monsterCredit, DirectorCard chosenDirectorCard)
        {
            (On.RoR2.CombatDirector.CombatShrineActivation ?? ((orig, self, i, credit, card) => orig(self, i, credit, card)))(
                (self, i, credit, card) => self.monsterCredit += credit, this, interactor, monsterCredit, chosenDirectorCard);
        }

        public void FixedUpdate()
        {
            (On.RoR2.CombatDirector.FixedUpdate ?? ((orig, self) => orig(self)))(self => self.monsterCredit++, this);
        }
    }
}

namespace On.RoR2
{
    public static class SceneDirector
    {
        public static Action<Action<global::RoR2.SceneDirector>, global::RoR2.SceneDirector> PopulateScene;
    }

    public static class CombatDirector
    {
        public static Action<Action<global::RoR2.CombatDirector>, global::RoR2.CombatDirector> SpendAllCreditsOnMapSpawns, FixedUpdate;

        public static Action<Action<global::RoR2.CombatDirector, global::RoR2.Interactor, float, global::RoR2.DirectorCard>,
            global::RoR2.CombatDirector, global::RoR2.Interactor, float, global::RoR2.DirectorCard> CombatShrineActivation;
    }
}
