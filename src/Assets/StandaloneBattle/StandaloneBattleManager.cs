/*
 * Reads a sectioned text config from the streaming assets folder into static lists describing a
 * series of scripted battles, then shows an IMGUI menu that starts the battle component or reloads
 * the file. Start and the reload button both call Reset, which reopens the file and empties every
 * list, and then LoadConfigData. Parsing is a chain of mutually recursive calls that each consume
 * one line: LoadConfigData hands a '#' header to LoadNextDataGroup, which picks a group loader,
 * and each loader recurses until a new header or end of file. At end of file the counts are
 * validated and readyToLoad is set, which OnGUI and Update use to switch between the menu and the
 * running battle.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;

using strange.extensions.context.impl;
using strange.extensions.mediation.api;


/*  example config file:

    #battlestages
    jungle dirt, jungle dirt,
    #critters
    std-vdccir-bat-lhrho, bee-hrho-hq-whp, demo-lhrho-npc-whp, snake-lhrho-npc-whp,
    #skillsequence
    left-basic, left-secondary, right-secondary, left-secondary, right-basic, left-support, right-basic-crit, left-basic, right-secondary, left-basic, left-secondary, right-basic, right-secondary
*/

namespace zalsario {
    /// <summary>
    /// Declares no members; the manager below implements it.
    /// </summary>
    public interface IStandaloneBattleManager
    {
    }

    /// <summary>
    /// Keeps all parsed data in public static fields, reachable through the class name and shared
    /// by every instance; only Reset empties them.
    /// </summary>
    public class StandaloneBattleManager : MonoBehaviour, IStandaloneBattleManager
    {
        /// <summary>
        /// Appended directly to Application.streamingAssetsPath, so it needs its leading slash.
        /// </summary>
        public string configRelPath = "/StandaloneBattleConfig.txt";

        public static FileInfo configInfo;
        /// <summary>
        /// Opened by Reset and read one line per call by the loaders; closed at end of file and
        /// disposed again by Reset or OnDestroy.
        /// </summary>
        public static StreamReader configStream;

        public Camera loadingCamera;
        public BattleStandaloneBootstrap standaloneBattleComponent;

        /// <summary>
        /// Empty means no error, and OnGUI shows any non-empty value; a missing file replaces it,
        /// while skill parsing errors are appended to it.
        /// </summary>
        public static string configFileError = string.Empty;

        //config file values
        public static List<Color> bgColors = new List<Color>();
        /// <summary>
        /// One entry per non-blank line of the battlestages group, stored whole: a line such as
        /// "jungle dirt, jungle dirt," is a single entry, not split on commas.
        /// </summary>
        public static List<string> battleStages = new List<string>();

        /// <summary>
        /// One array per critter line holding one name per comma-separated entry; SortCritters
        /// regroups these by side.
        /// </summary>
        private static List<string[]> preSortCritters = new List<string[]>();
        /// <summary>
        /// Filled by SortCritters as critters[side][battle], side 0 from each line's first entry
        /// and side 1 from its second.
        /// </summary>
        public static List<string[]> critters = new List<string[]>();

        /// <summary>
        /// HP per entry, parallel to preSortCritters; an entry with no numeric token keeps the
        /// array default of 0.
        /// </summary>
        private static List<float[]> preSortCrittersHP = new List<float[]>();
        public static List<float[]> crittersHP = new List<float[]>();

        /// <summary>
        /// Indexed [battle][step], each step being {side, skillType}, e.g. {"left", "basic"}; the
        /// crit, evade and damage lists below hold the matching values at the same indices.
        /// </summary>
        public static List<List<string[]>> skillSequences = new List<List<string[]>>();

        public static List<List<bool>> evadeSequences = new List<List<bool>>();
        public static List<List<bool>> critSequences = new List<List<bool>>();
        public static List<List<float>> damageValSequences = new List<List<float>>();

        public static List<List<string[]>> minigameSequences = new List<List<string[]>>();

        //bool to determine if we can start the simulation preview/sequence
        public static bool readyToLoad = false;

        /// <summary>
        /// Both indices are set back to 0 by Reset and by the start simulation button.
        /// </summary>
        public static int currentBattleIndex = 0; //keeps track of our position in the skill  sequence list
        public static int currentSkillIndex = 0; //keeps track of our position in the skill  sequence list

        /// <summary>
        /// Set from the Show HUD and Infinite HP toggles in OnGUI.
        /// </summary>
        public static bool showHUD = true;
        public static bool infiniteHP = false;

        private void Start()
        {
            // Reset must run first because it opens configStream, which LoadConfigData reads from.
            Reset();
            LoadConfigData();
        }

        private void Reset()
        {
            // Disposing the previous reader keeps a reload from leaving the file open twice.
            if (configStream != null)
            {
                configStream.Dispose();
            }

            configInfo = new FileInfo(Application.streamingAssetsPath + configRelPath);
            if (configInfo == null || !configInfo.Exists)
            {
                configFileError = "can't find file: " + (Application.streamingAssetsPath + configRelPath);
                return;
            }
            configStream = configInfo.OpenText();

            // Rewinds the stream and drops the reader's buffer so the first ReadLine returns the
            // file's first line.
            configStream.BaseStream.Position = 0;
            configStream.DiscardBufferedData();

            // Clearing every list makes a reload replace the previous data instead of appending to
            // it, which would otherwise double the counts ValidateBattleData compares.
            bgColors.Clear();
            battleStages.Clear();

            preSortCritters.Clear();
            critters.Clear();

            preSortCrittersHP.Clear();
            crittersHP.Clear();

            skillSequences.Clear();

            evadeSequences.Clear();
            critSequences.Clear();
            damageValSequences.Clear();

            minigameSequences.Clear();

            currentBattleIndex = 0;
            currentSkillIndex = 0;
        }

        /// <summary>
        /// reads battle config data from local streaming config text file in project directory
        /// sets <code>readyToLoad</code> if successful, in case of failure
        /// check <code>Debug.log</code> and <code>configFileError</code> for details on the cause of failure
        /// </summary>
        private void LoadConfigData()
        {
            // Lines are not trimmed here, unlike in the group loaders, so a header or comment must
            // start at the first column to be recognised.
            string currentLine = configStream.ReadLine();
            if (currentLine != null)
            {
                if (currentLine.Equals(string.Empty) || currentLine.IndexOf("//") == 0)
                {
                    // Blank and // lines are skipped by reading on in a recursive call; the stack
                    // grows by one frame per line consumed.
                    LoadConfigData();
                }
                else if (currentLine.IndexOf("#") == 0)
                {
                    LoadNextDataGroup(currentLine);
                }

            }
            else
            {
                Debug.Log("finished loading config data.");
                // Reached only when ReadLine returns null, after the last group loader also hit
                // end of file and called back here.
                if (ValidateBattleData())
                {
                    readyToLoad = true;
                }
                else
                {
                    configFileError = "mismatch on number of lines, all data must have the same number of lines; or no battle data available; please check the config data";
                }

                configStream.Close();
            }
        }

        /// <summary>
        /// checks to see if the amount of battle data correctly aligns from the config file
        /// this is important to avoid unnecessary crashing during battle, which may occur, for example, when we're missing a skill sequence for a specific battle stage
        /// </summary>
        /// <returns><c>true</c>, if battle data was validated, <c>false</c> otherwise.</returns>
        private bool ValidateBattleData()
        {
            // Example: two stage lines, two critter lines and two skill lines give counts of 2
            // everywhere and pass; a file with no critter lines fails even though all counts are
            // then equal.
            if (battleStages.Count == preSortCritters.Count &&
                preSortCritters.Count == skillSequences.Count &&
                skillSequences.Count == damageValSequences.Count &&
                damageValSequences.Count == preSortCrittersHP.Count &&
                preSortCritters.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// load battle stage list until we reach the next data group ("#stagegroup")
        /// </summary>
        private void LoadBattleStageData()
        {
            string currentLine = configStream.ReadLine();

            if (currentLine != null)
            {
                // Trimming lets indented lines, headers and comments still be recognised inside
                // this group.
                currentLine = currentLine.Trim();

                if (currentLine.Equals(string.Empty) || currentLine.IndexOf("//") == 0)
                {
                    LoadBattleStageData();
                }
                else if (currentLine.IndexOf("#") == 0)
                {
                    LoadNextDataGroup(currentLine);
                }
                else
                {
                    // Each data line becomes one battle stage.
                    battleStages.Add(currentLine);
                    LoadBattleStageData();
                }
            }
            else
            {
                // End of file: LoadConfigData reads null again and runs validation.
                LoadConfigData();
            }
        }

        /// <summary>
        /// load critter list until we reach the next data group ("#critter")
        /// </summary>
        private void LoadCritterData()
        {
            string currentLine = configStream.ReadLine();

            if (currentLine != null)
            {
                currentLine = currentLine.Trim();

                if (currentLine.Equals(string.Empty) || currentLine.IndexOf("//") == 0)
                {
                    LoadCritterData();
                }
                else if (currentLine.IndexOf("#") == 0)
                {
                    // The group has ended, so the collected lines are regrouped by side before
                    // moving on.
                    SortCritters();
                    LoadNextDataGroup(currentLine);
                }
                else
                {
                    // Entries are not trimmed, so a space after a comma stays in the name, and a
                    // trailing comma adds an empty last entry.
                    string[] curCrittersRaw = currentLine.Split(new char[]{','});
                    string[] curCritters = new string[curCrittersRaw.Length];
                    float[] curCrittersHP = new float[curCrittersRaw.Length];

                    for (int i = 0; i < curCrittersRaw.Length; i++)
                    {
                        // A '-' token that parses as a float, in the current culture's number
                        // format, sets the HP and any other token sets the name, so the last of
                        // each kind wins. Example: "bee-hq-120" gives name "hq" and HP 120;
                        // "snake-lhrho" gives name "lhrho" and HP 0.
                        string[] curCritterLoad = curCrittersRaw[i].Split(new char[]{'-'});

                        for (int j = 0; j < curCritterLoad.Length; j++)
                        {
                            float tempHP = -1f;
                            if (!float.TryParse(curCritterLoad[j], out tempHP))
                            {
                                curCritters[i] = curCritterLoad[j];
                            }
                            else
                            {
                                curCrittersHP[i] = tempHP;
                            }
                        }
                    }

                    // Both lists gain one entry per line together, so their indices stay aligned.
                    preSortCritters.Add(curCritters);
                    preSortCrittersHP.Add(curCrittersHP);

                    LoadCritterData();
                }
            }
            else
            {
                // End of file inside this group also regroups by side before handing back to
                // LoadConfigData.
                SortCritters();
                LoadConfigData();
            }
        }

        private void SortCritters()
        {
            // Adds one array per side each time it runs, each sized to the number of critter
            // lines.
            critters.Add(new string[preSortCritters.Count]);
            critters.Add(new string[preSortCritters.Count]);

            crittersHP.Add(new float[preSortCritters.Count]);
            crittersHP.Add(new float[preSortCritters.Count]);

            for (int i = 0; i < preSortCritters.Count; i++)
            {
                //split the values based on the side of the critter
                critters[0][i] = preSortCritters[i][0];
                // Only entries 0 and 1 of each line are used, so every critter line needs at least
                // two entries or the index throws. Example: lines "a-50,b-60" and "c,d" give
                // critters[0] = {a, c}, critters[1] = {b, d}, crittersHP[0] = {50, 0}.
                critters[1][i] = preSortCritters[i][1];

                //split the values of the HP based on the side of the critter
                crittersHP[0][i] = preSortCrittersHP[i][0];
                crittersHP[1][i] = preSortCrittersHP[i][1];
            }
        }

        private void LoadSkillData()
        {
            string currentLine = configStream.ReadLine();

            if (currentLine != null)
            {
                currentLine = currentLine.Trim();

                if (currentLine.Equals(string.Empty) || currentLine.IndexOf("//") == 0)
                {
                    LoadSkillData();
                }
                else if (currentLine.IndexOf("#") == 0)
                {
                    LoadNextDataGroup(currentLine);
                }
                else
                {
                    //split up skill sequence into an array
                    string[] loadSkillSeq = currentLine.Split(new char[]{','});
                    //convert the whole string to a list of strings for easier processing
                    List<string> loadSkillSeqList = new List<string>(loadSkillSeq);

                    //create individual generic lists for each of the categories we will collect from each skill string
                    List<string[]> skillSequence = new List<string[]>();
                    List<bool> evadeSequence = new List<bool>();
                    List<bool> critSequence = new List<bool>();
                    List<float> damageValSequence = new List<float>();

                    // Each comma-separated entry becomes one step, and every per-step list gets
                    // exactly one value for it.
                    for (int i = 0; i < loadSkillSeqList.Count; i++)
                    {
                        //analyze the content of the entry, to determine the references corresponding to this skill
                        string[] entryAttacks = loadSkillSeqList[i].Split(new char[]{'-'});
                        string[] entryKeywords = new string[2] {null, null}; //0 - sideType, 1 - skillType

                        string entryCrit = string.Empty;
                        string entryEvade = string.Empty;
                        float entryDamage = -1; //units: HP

                        for (int j = 0; j < entryAttacks.Length; j++)
                        {
                            // Invariant lower-casing makes keywords case-insensitive, e.g.
                            // "Left-BASIC" matches.
                            entryAttacks[j] = entryAttacks[j].Trim().ToLower(CultureInfo.InvariantCulture);

                            // A keyword given twice keeps its last value.
                            if (entryAttacks[j].Equals("left") || entryAttacks[j].Equals("right"))
                            {
                                entryKeywords[0] = entryAttacks[j];
                            }
                            else if (entryAttacks[j].Equals("basic") || entryAttacks[j].Equals("secondary") || entryAttacks[j].Equals("support"))
                            {
                                entryKeywords[1] = entryAttacks[j];
                            }
                            else if (entryAttacks[j].Equals("crit"))
                            {
                                entryCrit = entryAttacks[j];
                            }
                            else if (entryAttacks[j].Equals("evade"))
                            {
                                entryEvade = entryAttacks[j];
                            }
                            else
                            {
                                float entryDamageCheck = -1;
                                // Any other token must be a number, taken as damage in HP;
                                // "left-basic-25" gives 25. An empty token, as from a trailing
                                // comma, fails here.
                                if (float.TryParse(entryAttacks[j], out entryDamageCheck))
                                {
                                    entryDamage = entryDamageCheck;
                                    continue;
                                }

                                configFileError += "\nunknown value: " + entryAttacks[j] + "\n";
                                // Returning ends the whole recursive read: no later line is
                                // parsed, validation never runs, readyToLoad stays false and OnGUI
                                // shows the message. Steps already parsed on this line are
                                // dropped.
                                return;
                            }
                        }

                        // Side and skill type are required; crit, evade and damage are optional.
                        if (entryKeywords[0] == null)
                        {
                            configFileError += "\nmissing player side, must have \"left\" or \"right\" value\n";
                            return;
                        }

                        if (entryKeywords[1] == null)
                        {
                            configFileError += "\nmissing skill type, must have \"basic\", \"secondary\" or \"support\" value\n";
                            return;
                        }

                        //add values to their specific generic list
                        skillSequence.Add(entryKeywords);

                        // Crit and evade are flags: the token's presence alone sets true.
                        if (entryCrit.Equals(string.Empty))
                        {
                            critSequence.Add(false);
                        }
                        else
                        {
                            critSequence.Add(true);
                        }

                        if (entryEvade.Equals(string.Empty))
                        {
                            evadeSequence.Add(false);
                        }
                        else
                        {
                            evadeSequence.Add(true);
                        }

                        // Damage left at its -1 default means none was given and is stored as 0;
                        // "right-basic-crit" stores 0 with crit true.
                        if (entryDamage >= 0)
                        {
                            damageValSequence.Add(entryDamage);
                        }
                        else
                        {
                            damageValSequence.Add(0);
                        }
                    }

                    //finally add the generic lists to their config manager lists
                    skillSequences.Add(skillSequence);

                    critSequences.Add(critSequence);
                    evadeSequences.Add(evadeSequence);
                    damageValSequences.Add(damageValSequence);

                    LoadSkillData();
                }

            }
            else
            {
                LoadConfigData();
            }
        }

        //dont use enumerator for this, as it can take sections of different lenghts and that's ok =)
        void LoadNextDataGroup(string currentString)
        {
            // Headers match by case-insensitive substring in this order, so "#Critters" selects
            // the critter group and a header naming two groups takes the first test that matches.
            if (currentString.IndexOf("battlestages", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                Debug.Log("loading battle stage data");
                LoadBattleStageData();
            }
            else if (currentString.IndexOf("critters", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                Debug.Log("loading critter data");
                LoadCritterData();
            }
            else if (currentString.IndexOf("skillsequence", StringComparison.InvariantCultureIgnoreCase) >= 0)
            {
                Debug.Log("loading skill data");
                LoadSkillData();
            }
            else
            {
                // Control returns to LoadConfigData, which reads the next line itself.
                Debug.Log("can't determine next data group: " + currentString + ", skipping...");
                LoadConfigData();
            }
        }

        void Update()
        {
            //check for when we jump to the standalone component
            //based on loadingcamera being disabled
            if (!this.loadingCamera.enabled && !this.standaloneBattleComponent.enabled)
            {
                this.loadingCamera.enabled = true;
                readyToLoad = true;
            }
        }

        void OnGUI()
        {
            // Shown whenever set, whether or not loading succeeded.
            if (!configFileError.Equals(string.Empty))
            {
                GUILayout.Label("Error: " + configFileError);
            }

            if (readyToLoad)
            {
                if (GUILayout.Button("start simulation"))
                {
                    // Clearing readyToLoad hides this menu while the battle runs; the indices are
                    // zeroed so playback begins at the first battle and step.
                    readyToLoad = false;
                    this.loadingCamera.enabled = false;
                    this.standaloneBattleComponent.enabled = true;

                    currentBattleIndex = 0;
                    currentSkillIndex = 0;
                }

                showHUD = GUILayout.Toggle(showHUD, "Show HUD");
                infiniteHP = GUILayout.Toggle(infiniteHP, "Infinite HP");

                if (GUILayout.Button("reload config file"))
                {
                    // Runs the same Reset and LoadConfigData pair as Start; readyToLoad returns
                    // only if the new file validates.
                    readyToLoad = false;
                    Reset();
                    LoadConfigData();
                }

                GUILayout.Label("Keys:");
                GUILayout.Label("1: Left Critter Win");
                GUILayout.Label("2: Right Critter Win");
                GUILayout.Label("H: Show/Hide Battle HUD");
            }
        }

        public void ChangeBackground()
        {
        }



        void OnDestroy()
        {
            //force close the file reader if we exit regularly
            Debug.Log("disposing config data stream");
            // Disposes the reader in case loading stopped before end of file and never closed it.
            if (configStream != null)
            {
                configStream.Dispose();
            }
        }
    }
}
