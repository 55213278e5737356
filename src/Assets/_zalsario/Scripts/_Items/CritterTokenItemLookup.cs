/*
 * Maps numeric critter token ids to token item objects and holds, for each token id, a table of
 * critter names with the percentage chance of each coming out of that token, in two variants. Both
 * probability tables are built by static field initializers that find their keys by calling
 * GetCritterTokenItemIdByName on the id table, so the id table has to be filled first. The static
 * constructor then checks that every map in the first table totals 100 and throws if one does not,
 * after which the type cannot be used at all. Lookups by id hand back the shared item object with
 * its id written onto it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace zalsario {
    /// <summary>
    /// Every member shown is static, so an instance has no state of its own.
    /// </summary>
    public class CritterTokenItemLookup : ICritterTokenItemLookup {

        /// <summary>
        /// Id-to-item table, with ids in three bands: 0 to 4, 100 to 107 (the region tokens) and
        /// 201 to 203. Each value is one object created when the type initializes, and
        /// GetCritterTokenItemById returns that same object rather than a new one. This field must
        /// stay declared above both probability tables. Static initializers run in textual order,
        /// and those tables call GetCritterTokenItemIdByName, which would otherwise find this field
        /// still null.
        /// </summary>
        public static Dictionary<int, IItems> CRITTER_TOKEN_ITEM_TYPE_REFERENCE = new Dictionary<int, IItems> {
            { 0, new CommonToken() },
            { 1, new RareToken() },
            { 2, new ExoticToken() },
            { 3, new TutorialToken() },
            { 4, new TutorialToken2() },
            { 100, new DelugeToken() },
            { 101, new RuinedToken() },
            { 102, new BriarToken() },
            { 103, new LavaToken() },
            { 104, new MudToken() },
            { 105, new GlacialToken() },
            { 106, new EnchantedToken() },
            { 107, new AncientToken() },
            { 201, new QueensToken() },
            { 202, new DivineToken() },
            { 203, new HealthToken() }
        };



        /// <summary>
        /// Token id to a map of critter name and percentage. Each key comes from
        /// GetCritterTokenItemIdByName, so each token class's itemName must match the quoted name,
        /// ignoring case. A miss gives -1, and a second miss adds -1 again, so the collection
        /// initializer's Add throws on the duplicate key during type initialization. Each map must
        /// total 100 after rounding to two places. For example, in the common token five weights of
        /// 18.20 give 91, eight of 1 give 8, and eight of 0.125 give 1.
        /// </summary>
        public static Dictionary<int, Dictionary<string, float>> CritterTokenProbabilities = new Dictionary<int, Dictionary<string, float>> {
            { // CommonToken
                GetCritterTokenItemIdByName("commontoken"),
                // probabilities with default weight values for number of critters per token
                // creature -> probablity checked against rng throw
                new Dictionary <string, float> {
                    { "Gwendoline",  18.20f },
                    { "Feebur",  18.20f },
                    { "Honmaru",  18.20f },
                    { "Derp",  18.20f },
                    { "Volbur",  18.20f },
                    { "Herp",  1f },
                    { "Ghast",  1f },
                    { "Ferp",  1f },
                    { "Arix",  1f },
                    { "Clobur",  1f },
                    { "Kazemaru",  1f },
                    { "Frauline",  1f },
                    { "Coraline",  1f },
                    { "Bendy",  0.125f },
                    { "Sheebur",  0.125f },
                    { "Jairiki",  0.125f },
                    { "Chenyl",  0.125f },
                    { "Asimoff",  0.125f },
                    { "Aveline",  0.125f },
                    { "Ryker",  0.125f },
                    { "Suimaru",  0.125f }
            }
            },
            { // RareToken
                GetCritterTokenItemIdByName("raretoken"),
                // probabilities with default weight values for number of critters per token
                // creature -> probablity checked against rng throw
                new Dictionary <string, float> {
                    { "Herp",   11.25f},
                    { "Ghast",   11.25f},
                    { "Ferp",   11.25f},
                    { "Arix",   11.25f},
                    { "Clobur",   11.25f},
                    { "Kazemaru",   11.25f},
                    { "Frauline",   11.25f},
                    { "Coraline",   11.25f},
                    { "Bendy",    1f},
                    { "Sheebur",    1f},
                    { "Jairiki",    1f},
                    { "Chenyl",    1f},
                    { "Asimoff",    1f},
                    { "Aveline",    1f},
                    { "Ryker",    1f},
                    { "Suimaru",    1f},
                    { "Cuiraz",    0.25f},
                    { "Sabre",    0.25f},
                    { "Voltair",    0.25f},
                    { "Dipper",    0.25f},
                    { "Tabimaru",    0.25f},
                    { "Boomer",    0.25f},
                    { "Slendy",    0.25f},
                    { "Suiseki",    0.25f}
                }
            },
            { // ExoticToken
                GetCritterTokenItemIdByName("exotictoken"),
                // probabilities with default weight values for number of critters per token
                // creature -> probablity checked against rng throw
                new Dictionary <string, float> {
                    { "Bendy",  11.25f },
                    { "Sheebur",  11.25f },
                    { "Jairiki",  11.25f },
                    { "Chenyl",  11.25f },
                    { "Asimoff",  11.25f },
                    { "Aveline",  11.25f },
                    { "Ryker",  11.25f },
                    { "Suimaru",  11.25f },
                    { "Cuiraz",  1.125f },
                    { "Sabre",  1.125f },
                    { "Voltair",  1.125f },
                    { "Dipper",  1.125f },
                    { "Tabimaru",  1.125f },
                    { "Boomer",  1.125f },
                    { "Slendy",  1.125f },
                    { "Suiseki",  1.125f },
                    { "Nirvam",  0.2f },
                    { "Talas",  0.2f },
                    { "Ravana",  0.2f },
                    { "Remus",  0.2f },
                    { "Chubi",  0.2f }
                }
            },
            { // TutorialToken
                GetCritterTokenItemIdByName("tutorialtoken"),
                // probabilities with default weight values for number of critters per token
                // creature -> probablity checked against rng throw
                new Dictionary <string, float> {
                    { "Herp",  100 },
                }
            },
            { // TutorialToken2
                GetCritterTokenItemIdByName("tutorialtoken2"),
                // probabilities with default weight values for number of critters per token
                // creature -> probablity checked against rng throw
                new Dictionary <string, float> {
                    { "Honmaru",  100 },
                }
            },
            // region tokens
            { // CRITTER TOKEN DELUGE
                GetCritterTokenItemIdByName("delugetoken"),
                new Dictionary <string, float> {
                        { "Volbur", 80 },
                        { "Coraline", 15 },
                        { "Suimaru", 5 }
                }
            },
            { // CRITTER TOKEN RUINED
                GetCritterTokenItemIdByName("ruinedtoken"),
                new Dictionary <string, float> {
                        { "Gwendoline", 80 },
                        { "Clobur", 15 },
                        { "Asimoff", 5 }
                }
            },
            { // CRITTER TOKEN BRIAR
                GetCritterTokenItemIdByName("briartoken"),
                new Dictionary <string, float> {
                        { "Feebur", 80 },
                        { "Kazemaru", 15 },
                        { "Aveline", 5 }
                }
            },
            { // CRITTER TOKEN LAVA
                GetCritterTokenItemIdByName("lavatoken"),
                new Dictionary <string, float> {
                        { "Honmaru", 80 },
                        { "Ferp", 15 },
                        { "Jairiki", 5 }
                }
            },
            { // CRITTER TOKEN MUD
                GetCritterTokenItemIdByName("mudtoken"),
                new Dictionary <string, float> {
                        { "Volbur", 75 },
                        { "Clobur", 15 },
                        { "Sheebur", 7 },
                        { "Tabimaru", 3 }
                }
            },
            { // CRITTER TOKEN GLACIAL
                GetCritterTokenItemIdByName("glacialtoken"),
                new Dictionary <string, float> {
                        { "Feebur", 75 },
                        { "Coraline", 15 },
                        { "Sheebur", 7 },
                        { "Suiseki", 3 }
                }
            },
            { // CRITTER TOKEN ENCHANTED
                GetCritterTokenItemIdByName("enchantedtoken"),
                new Dictionary <string, float> {
                        { "Gwendoline", 75 },
                        { "Ferp", 15 },
                        { "Asimoff", 7 },
                        { "Tabimaru", 3 }
                }
            },
            { // CRITTER TOKEN ANCIENT
                GetCritterTokenItemIdByName("ancienttoken"),
                new Dictionary <string, float> {
                        { "Arix", 75 },
                        { "Ryker", 13 },
                        { "Slendy", 11 },
                        { "Voltair", 1 }
                }
            },
            { // CRITTER TOKEN QUEENS
                GetCritterTokenItemIdByName("queenstoken"),
                new Dictionary <string, float> {
                        { "Feera", 100 },
                }
            },
            { // CRITTER TOKEN DIVINE
                GetCritterTokenItemIdByName("divinetoken"),
                new Dictionary <string, float> {
                        { "Pioux", 100 },
                }
            },
            { // CRITTER TOKEN HEALTH
                GetCritterTokenItemIdByName("healthtoken"),
                new Dictionary <string, float> {
                        { "Jiroh", 100 },
                }
            }
        };
        
        /// <summary>
        /// Divisor for the common-token percentages in CritterTokenProbabilitiesForTelnotix. It
        /// equals the sum of that map's raw weights (350 six times, 700 twice, 400 twice and so on
        /// add up to 4905), so weight / total * 100 turns each weight into a share of 100. These
        /// three fields must stay above that table, or its initializer would still read 0 here.
        /// </summary>
        public static float commonTokenDropRate = 4905f;
        /// <summary>
        /// Equals the sum of the raw rare-token weights in CritterTokenProbabilitiesForTelnotix,
        /// which add up to 3335. Assigning a new value after the type has initialized leaves the
        /// computed percentages as they were.
        /// </summary>
        public static float rareTokenDropRate = 3335f;
        /// <summary>
        /// Equals the sum of the raw exotic-token weights, which add up to 854. For example,
        /// Chubi's weight of 2 gives 2 / 854 * 100 = 0.234..., stored as 0.23.
        /// </summary>
        public static float exoticTokenDropRate = 854f;

        /// <summary>
        /// Second drop table, with the same token keys and the same key rules as
        /// CritterTokenProbabilities. Common, rare and exotic entries are raw weights turned into
        /// percentages rounded to two places. For example, Herp in the common token is 350 / 4905 *
        /// 100 = 7.1356, stored as 7.14. Each entry is rounded on its own, so a map's total can
        /// land slightly off 100. ValidateTokenProbabilities does not sum this table. Its tutorial
        /// entries are the reverse of the first table: TutorialToken gives Honmaru here and Herp
        /// there.
        /// </summary>
        public static Dictionary<int, Dictionary<string, float>> CritterTokenProbabilitiesForTelnotix = new Dictionary<int, Dictionary<string, float>>
        {
            { // CommonToken
                GetCritterTokenItemIdByName("commontoken"),
                new Dictionary <string, float> {
                    {"Herp",  (float)Math.Round((350f / commonTokenDropRate * 100), 2) },
                    {"Derp",  (float)Math.Round((350f / commonTokenDropRate * 100), 2) },
                    {"Ferp",  (float)Math.Round((350f / commonTokenDropRate * 100), 2) },
                    {"Volbur",  (float)Math.Round((350f / commonTokenDropRate * 100), 2) },
                    {"Feebur",  (float)Math.Round((350f / commonTokenDropRate * 100), 2) },
                    {"Clobur",  (float)Math.Round((350f / commonTokenDropRate * 100), 2) },
                    {"Frauline",  (float)Math.Round((700f / commonTokenDropRate * 100), 2) },
                    {"Coraline",  (float)Math.Round((700f / commonTokenDropRate * 100), 2) },
                    {"Honmaru",  (float)Math.Round((400f / commonTokenDropRate * 100), 2) },
                    {"Kazemaru",  (float)Math.Round((400f / commonTokenDropRate * 100), 2) },
                    {"Bendy",  (float)Math.Round((40f / commonTokenDropRate * 100), 2) },
                    {"Slendy",  (float)Math.Round((40f / commonTokenDropRate * 100), 2) },
                    {"Ghast",  (float)Math.Round((20f / commonTokenDropRate * 100), 2) },
                    {"Jairiki",  (float)Math.Round((60f / commonTokenDropRate * 100), 2) },
                    {"Suiseki",  (float)Math.Round((60f / commonTokenDropRate * 100), 2) },
                    {"Gwendoline",  (float)Math.Round((80f / commonTokenDropRate * 100), 2) },
                    {"Aveline",  (float)Math.Round((80f / commonTokenDropRate * 100), 2) },
                    {"Tabimaru",  (float)Math.Round((80f / commonTokenDropRate * 100), 2) },
                    {"Suimaru",  (float)Math.Round((80f / commonTokenDropRate * 100), 2) },
                    {"Arix",  (float)Math.Round((15f / commonTokenDropRate * 100), 2) },
                    {"Igknite",  (float)Math.Round((50f / commonTokenDropRate * 100), 2) }
            }
            },
            { // RareToken
                GetCritterTokenItemIdByName("raretoken"),
                new Dictionary <string, float> {
                    {"Frauline",   (float)Math.Round((600f / rareTokenDropRate * 100), 2) },
                    {"Coraline",   (float)Math.Round((600f / rareTokenDropRate * 100), 2) },
                    {"Honmaru",   (float)Math.Round((350f / rareTokenDropRate * 100), 2) },
                    {"Kazemaru",   (float)Math.Round((350f / rareTokenDropRate * 100), 2) },
                    {"Bendy",    (float)Math.Round((80f / rareTokenDropRate * 100), 2) },
                    {"Slendy",    (float)Math.Round((80f / rareTokenDropRate * 100), 2) },
                    {"Ghast",    (float)Math.Round((40f / rareTokenDropRate * 100), 2) },
                    {"Jairiki",    (float)Math.Round((120f / rareTokenDropRate * 100), 2) },
                    {"Suiseki",    (float)Math.Round((120f / rareTokenDropRate * 100), 2) },
                    {"Gwendoline",    (float)Math.Round((160f / rareTokenDropRate * 100), 2) },
                    {"Aveline",    (float)Math.Round((160f / rareTokenDropRate * 100), 2) },
                    {"Tabimaru",    (float)Math.Round((160f / rareTokenDropRate * 100), 2) },
                    {"Suimaru",    (float)Math.Round((160f / rareTokenDropRate * 100), 2) },
                    {"Arix",    (float)Math.Round((30f / rareTokenDropRate * 100), 2) },
                    {"Igknite",    (float)Math.Round((100f / rareTokenDropRate * 100), 2) },
                    {"Cuiraz",    (float)Math.Round((15f / rareTokenDropRate * 100), 2) },
                    {"Sabre",    (float)Math.Round((15f / rareTokenDropRate * 100), 2) },
                    {"Dipper",    (float)Math.Round((25f / rareTokenDropRate * 100), 2) },
                    {"Boomer",    (float)Math.Round((25f / rareTokenDropRate * 100), 2) },
                    {"Ryker",    (float)Math.Round((25f / rareTokenDropRate * 100), 2) },
                    {"Chenyl",    (float)Math.Round((10f / rareTokenDropRate * 100), 2) },
                    {"Asimoff",    (float)Math.Round((25f / rareTokenDropRate * 100), 2) },
                    {"Voltair",    (float)Math.Round((25f / rareTokenDropRate * 100), 2) },
                    {"Feera",    (float)Math.Round((25f / rareTokenDropRate * 100), 2) },
                    {"Pioux",    (float)Math.Round((5f / rareTokenDropRate * 100), 2) },
                    {"Jiroh",    (float)Math.Round((20f / rareTokenDropRate * 100), 2) },
                    {"Nunoo",    (float)Math.Round((10f / rareTokenDropRate * 100), 2) }
                }
            },
            { // ExoticToken
                GetCritterTokenItemIdByName("exotictoken"),
                new Dictionary <string, float> {
                    {"Cuiraz",  (float)Math.Round((60f / exoticTokenDropRate * 100), 2) },
                    {"Sabre",  (float)Math.Round((60f / exoticTokenDropRate * 100), 2) },
                    {"Dipper",  (float)Math.Round((85f / exoticTokenDropRate * 100), 2) },
                    {"Boomer",  (float)Math.Round((85f / exoticTokenDropRate * 100), 2) },
                    {"Ryker",  (float)Math.Round((85f / exoticTokenDropRate * 100), 2) },
                    {"Chenyl",  (float)Math.Round((45f / exoticTokenDropRate * 100), 2) },
                    {"Asimoff",  (float)Math.Round((85f / exoticTokenDropRate * 100), 2) },
                    {"Voltair",  (float)Math.Round((85f / exoticTokenDropRate * 100), 2) },
                    {"Feera",  (float)Math.Round((85f / exoticTokenDropRate * 100), 2) },
                    {"Pioux",  (float)Math.Round((35f / exoticTokenDropRate * 100), 2) },
                    {"Jiroh",  (float)Math.Round((75f / exoticTokenDropRate * 100), 2) },
                    {"Nunoo",  (float)Math.Round((40f / exoticTokenDropRate * 100), 2) },
                    {"Nirvam",  (float)Math.Round((8f / exoticTokenDropRate * 100), 2) },
                    {"Talas",  (float)Math.Round((3f / exoticTokenDropRate * 100), 2) },
                    {"Ravana",  (float)Math.Round((8f / exoticTokenDropRate * 100), 2) },
                    {"Remus",  (float)Math.Round((8f / exoticTokenDropRate * 100), 2) },
                    {"Chubi",  (float)Math.Round((2f / exoticTokenDropRate * 100), 2) }
                }
            },
            { // TutorialToken
                GetCritterTokenItemIdByName("tutorialtoken"),
                new Dictionary <string, float> {
                    { "Honmaru",  100 },
                }
            },
            { // TutorialToken2
                GetCritterTokenItemIdByName("tutorialtoken2"),
                new Dictionary <string, float> {
                    { "Herp",  100 },
                }
            },
            // region tokens
            { // CRITTER TOKEN DELUGE
                GetCritterTokenItemIdByName("delugetoken"),
                new Dictionary <string, float> {
                        { "Volbur", 80 },
                        { "Coraline", 15 },
                        { "Suimaru", 5 }
                }
            },
            { // CRITTER TOKEN RUINED
                GetCritterTokenItemIdByName("ruinedtoken"),
                new Dictionary <string, float> {
                        { "Gwendoline", 80 },
                        { "Clobur", 15 },
                        { "Asimoff", 5 }
                }
            },
            { // CRITTER TOKEN BRIAR
                GetCritterTokenItemIdByName("briartoken"),
                new Dictionary <string, float> {
                        { "Feebur", 80 },
                        { "Kazemaru", 15 },
                        { "Aveline", 5 }
                }
            },
            { // CRITTER TOKEN LAVA
                GetCritterTokenItemIdByName("lavatoken"),
                new Dictionary <string, float> {
                        { "Honmaru", 80 },
                        { "Ferp", 15 },
                        { "Jairiki", 5 }
                }
            },
            { // CRITTER TOKEN MUD
                GetCritterTokenItemIdByName("mudtoken"),
                new Dictionary <string, float> {
                        { "Volbur", 75 },
                        { "Clobur", 15 },
                        { "Sheebur", 7 },
                        { "Tabimaru", 3 }
                }
            },
            { // CRITTER TOKEN GLACIAL
                GetCritterTokenItemIdByName("glacialtoken"),
                new Dictionary <string, float> {
                        { "Feebur", 75 },
                        { "Coraline", 15 },
                        { "Sheebur", 7 },
                        { "Suiseki", 3 }
                }
            },
            { // CRITTER TOKEN ENCHANTED
                GetCritterTokenItemIdByName("enchantedtoken"),
                new Dictionary <string, float> {
                        { "Gwendoline", 75 },
                        { "Ferp", 15 },
                        { "Asimoff", 7 },
                        { "Tabimaru", 3 }
                }
            },
            { // CRITTER TOKEN ANCIENT
                GetCritterTokenItemIdByName("ancienttoken"),
                new Dictionary <string, float> {
                        { "Arix", 75 },
                        { "Ryker", 13 },
                        { "Slendy", 11 },
                        { "Voltair", 1 }
                }
            },
            { // CRITTER TOKEN QUEENS
                GetCritterTokenItemIdByName("queenstoken"),
                new Dictionary <string, float> {
                        { "Feera", 100 },
                }
            },
            { // CRITTER TOKEN DIVINE
                GetCritterTokenItemIdByName("divinetoken"),
                new Dictionary <string, float> {
                        { "Pioux", 100 },
                }
            },
            { // CRITTER TOKEN HEALTH
                GetCritterTokenItemIdByName("healthtoken"),
                new Dictionary <string, float> {
                        { "Jiroh", 100 },
                }
            }
        };

        /// <summary>
        /// Runs after every static field initializer above, so both tables exist when validation
        /// reads them. If validation throws, the runtime wraps the error in a
        /// TypeInitializationException, and every later access to this type fails the same way.
        /// </summary>
        static CritterTokenItemLookup() {
            ValidateTokenData();
        }

        /// <summary>
        /// Groups the load-time checks; it runs only the probability check.
        /// </summary>
        private static void ValidateTokenData() {
            ValidateTokenProbabilities();
        }

        /// <summary>
        /// Walks CritterTokenProbabilities one token map at a time.
        /// </summary>
        private static void ValidateTokenProbabilities() {
            foreach (var critterTokenProps in CritterTokenProbabilities) {
                // The sum is kept as a float. Values such as 18.20f have no exact binary form, so
                // the total has to be rounded before it is compared.
                float sumProb = 0f;
                foreach (var probabilityProp in critterTokenProps.Value) {
                    sumProb += probabilityProp.Value;
                }
                // Rounding to two places absorbs float error, so a total of 99.9999 counts as 100.
                // A map whose total rounds to anything else fails, for example 99.9. An empty map
                // sums to 0 and also fails.
                if (Math.Round(sumProb,2) != 100f) {
                    // The message concatenates the item object itself, so its text is whatever
                    // that item type's ToString returns.
                    throw new Exception("probabilities for token type " + GetCritterTokenItemById(critterTokenProps.Key) + " do not equal 100%");
                }
            }
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for an id missing from the table, including the
        /// -1 that the name lookup returns on a miss. The returned object is the table's own entry,
        /// so any change a caller makes to it is seen by every later caller.
        /// </summary>
        public static IItems GetCritterTokenItemById(int id) {
            IItems item = CRITTER_TOKEN_ITEM_TYPE_REFERENCE[id];
            // Copies the key onto the shared object, so it reports the id it was last fetched by.
            item.id = id;
            return item;
        }

        /// <summary>
        /// Linear scan of the id table comparing itemName ordinally and ignoring case, so
        /// "CommonToken" matches "commontoken". Returns the key of the first entry that matches in
        /// enumeration order.
        /// </summary>
        public static int GetCritterTokenItemIdByName(string itemName) {
            foreach (var kvp in CRITTER_TOKEN_ITEM_TYPE_REFERENCE) {
                if (kvp.Value.itemName.Equals(itemName, StringComparison.OrdinalIgnoreCase)) {
                    return kvp.Key;
                }
            }
            // Logs instead of throwing, so the static initializers above keep running on a miss.
            // Any caller that indexes with the result has to handle -1.
            Debug.LogError("Critter Token name " + itemName + " not found in list");
            return -1;
        }
    }
}
