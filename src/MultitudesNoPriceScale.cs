using BepInEx;
using BepInEx.Configuration;
using UnityEngine;
using RoR2;

namespace GalveBex
{
    [BepInDependency("com.bepis.r2api", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin("com.Torvifen.MultitudesNoPriceScale", "Multitudes Without Scaled Prices", "1.0.0")]
    public class MultitudesNoPriceScale : BaseUnityPlugin
    {
        public static ConfigEntry<float> ConfigInteractableScaling { get; set; }

        public static ConfigEntry<float> ConfigMonsterScaling { get; set; }

        public static ConfigEntry<bool> ConfigPlayerScaling { get; set; }

        public static ConfigEntry<float> ConfigPlayerInteractableScaling { get; set; }

        public static ConfigEntry<float> ConfigPlayerMonsterScaling { get; set; }

        public void Awake()
        {
            // bind the configs, the third param is the default value
            ConfigInteractableScaling = Config.Bind<float>("Normal Scaling Settings", "Interactable Scaling", 4f, "Multiplies the spawn rate of interactables.");
            ConfigMonsterScaling = Config.Bind<float>("Normal Scaling Settings", "Monster Scaling", 2f, "Multiplies the spawn rate of monsters.");
            ConfigPlayerScaling = Config.Bind<bool>("Player Scaling Settings", "Player Scaling", false, "Should the spawn rates be multiplied by player count?");
            ConfigPlayerInteractableScaling = Config.Bind<float>("Player Scaling Settings", "Player Interactable Scaling", 1f, "Multiplies this with the player count before multiplying the interactable multiplier.");
            ConfigPlayerMonsterScaling = Config.Bind<float>("Player Scaling Settings", "Player Monster Scaling", 1f, "Multiplies this with the player count before multiplying the monster multiplier.");

            On.RoR2.SceneDirector.PopulateScene += (orig, self) =>
            {
                Logger.LogMessage($"Interactable count increased by {GetInteractableScale()}");
                Logger.LogMessage($"Monster count increased by {GetMonsterScale()}");

                // Set interactable credits by multiplier
                self.interactableCredit = (int)(self.interactableCredit * GetInteractableScale());

                // Credit is scaled before the original runs, since that is where it gets spent.
                orig(self);
            };

            // Scale the monster credit of combat shrines
            On.RoR2.CombatDirector.CombatShrineActivation += (orig, self, interactor, monsterCredit, chosenDirectorCard) =>
            {
                monsterCredit *= GetMonsterScale();

                orig(self, interactor, monsterCredit, chosenDirectorCard);
            };

            On.RoR2.CombatDirector.SpendAllCreditsOnMapSpawns += (orig, self) =>
            {
                // Scaled before the original spends all credits at once.
                self.monsterCredit *= GetMonsterScale();

                orig(self);
            };

            // Captured by the FixedUpdate hook, so one leftover is shared by every CombatDirector
            // rather than kept per director.
            float monsterCreditLeftover = 0f;

            On.RoR2.CombatDirector.FixedUpdate += (orig, self) =>
            {
                // since the above doesn't work too well for credits, attempting to redo FixedUpdate 
                // this is incremented by the Monster Multiplication value. We then take off one from this 
                // to get the difference we want since it gets added naturally to the monster credit normively 

                orig(self);

                // Each tick adds the credit of (scale - 1) extra ticks and keeps the fraction for
                // later. At scale 2.5 the first tick reaches 1.5, runs one extra update and leaves
                // 0.5. A scale below 1 only drives this negative, so it never takes credit away.
                monsterCreditLeftover += GetMonsterScale() - 1;

                // this while loop just calls the original however many times we need to so get the desired monster credits
                // ie if we have .5 left over, we dont call original, if we have 2, call it twice
                while (monsterCreditLeftover > 1f)
                {
                    // The loop test is strict, so a leftover of exactly 1 waits for the next tick.
                    monsterCreditLeftover--;
                    // Reruns the whole original update, not only the credit gain.
                    orig(self);
                }
            };
        }

        public float GetInteractableScale()
        {
            float multiplier = ConfigInteractableScaling.Value;

            // With player scaling on, an interactable scale of 4, 3 players and a player factor of
            // 1 give 12.
            if (ConfigPlayerScaling.Value)
                multiplier *= Run.instance.participatingPlayerCount * ConfigPlayerInteractableScaling.Value;

            return multiplier;
        }

        public float GetMonsterScale()
        {
            float multiplier = ConfigMonsterScaling.Value;

            if (ConfigPlayerScaling.Value)
                multiplier *= Run.instance.participatingPlayerCount * ConfigPlayerMonsterScaling.Value;

            return multiplier;
        }
    }
}
