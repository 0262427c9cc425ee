/*
 * Creates the plugin and calls its Awake by hand to set up the hooks, then runs a scene
 * population, map spawns, one combat shrine and 50 director ticks and prints each resulting
 * credit.
 */
#:project ../src/MultitudesNoPriceScale.csproj
// Does BepInEx's part, then plays one stage
using GalveBex;
using RoR2;

new MultitudesNoPriceScale().Awake();
Run.instance = new Run { participatingPlayerCount = 2 };
var scene = new SceneDirector { interactableCredit = 100 };
scene.PopulateScene();
var director = new CombatDirector { monsterCredit = 100f };
director.SpendAllCreditsOnMapSpawns();
var shrine = new CombatDirector();
// The stub's plain body never reads the interactor or the card, so passing null is enough here.
shrine.CombatShrineActivation(null, 100f, null);
var ticking = new CombatDirector();
for (int i = 0; i < 50; i++)
    ticking.FixedUpdate();
Console.WriteLine($"Interactables {scene.interactableCredit}, map spawns {director.monsterCredit}, shrine {shrine.monsterCredit}, 50 ticks {ticking.monsterCredit}");
