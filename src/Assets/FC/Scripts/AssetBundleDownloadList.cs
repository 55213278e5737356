/*
 * Holds fixed tables that map each asset bundle name to a two-element list: a decimal number
 * string and a file name. It turns one of those tables into three parallel arrays of names, file
 * paths and unsigned version numbers. The static constructor reads Networking.CorporateSettings
 * once: when it equals CORPORATE_SETTINGS.TELNOTIX it uses abDownloadListForTelnotix, otherwise
 * abDownloadList. It fills slot i of every array from the same entry. Names, Paths and
 * OnlineVersions hand out those arrays, while GetAssetBundleCRC checks the setting again on each
 * call and parses the number straight from the matching table. abDelayedDownloadList and
 * deleteList are exposed as public tables alongside them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace zalsario
{
	/// <summary>
	/// Static, so all state is shared by the whole program. The first access to any member runs the
	/// field initializers and then the static constructor, so whichever caller touches the class
	/// first pays for building the arrays and parsing every version string. If that construction
	/// throws, the runtime reports a TypeInitializationException and the class cannot be used at
	/// all.
	/// </summary>
	public static class AssetBundleDownloadList {
		
		/// <summary>
		/// Bundle names in the chosen table's enumeration order. Assigned once by the static
		/// constructor and kept index-aligned with paths and onlineVersions.
		/// </summary>
		static string[] names;
		/// <summary>
		/// Built from the same keys as names, with AssetBundleManager.ASSETBUNDLE_FILE_EXT added
		/// unless the key already ends with it. Because each path is built from the key, changing
		/// element 1 of a table entry does not change the path stored here.
		/// </summary>
		static string[] paths;
		/// <summary>
		/// Element 0 of each entry parsed as uint. uint is needed because several values, such as
		/// 4255607323 and 4119875045, exceed int.MaxValue (2147483647) but still fit under
		/// uint.MaxValue (4294967295).
		/// </summary>
		static uint[] onlineVersions;
		
		/// <summary>
		/// Keyed by bundle name. Each value must have at least one element: element 0 is a decimal
		/// string that must parse as a uint, and element 1 is the bundle file name. This table is
		/// used instead of abDownloadList whenever Networking.CorporateSettings equals
		/// CORPORATE_SETTINGS.TELNOTIX. A duplicate key would make the collection initializer's Add
		/// throw while the type initializes. A non-numeric or out-of-range element 0 would throw
		/// from Convert.ToUInt32 in the static constructor. Either failure leaves the whole class
		/// unusable.
		/// </summary>
		public static readonly Dictionary<string,List<string>> abDownloadListForTelnotix = new Dictionary<string, List<string>>
		{
			{"aveline_earth", new List<string> { "3853163911" , "aveline_earth.unity3d" }},
			{"dirin", new List<string> { "484348545" , "dirin.unity3d" }},
			{"ehman_e", new List<string> { "4207024105" , "ehman_e.unity3d" }},
			{"ghast_wind", new List<string> { "3823198932" , "ghast_wind.unity3d" }},
			{"girardo_earth", new List<string> { "2508979555" , "girardo_earth.unity3d" }},
			{"gram_holy", new List<string> { "2884393910" , "gram_holy.unity3d" }},
			{"homura", new List<string> { "1103787551" , "homura.unity3d" }},
			{"hoorah_pioux", new List<string> { "134187977" , "hoorah_pioux.unity3d" }},
			{"igknite", new List<string> { "161302305" , "igknite.unity3d" }},
			{"igknite_feera", new List<string> { "212405719" , "igknite_feera.unity3d" }},
			{"jairiki_fire", new List<string> { "682956215" , "jairiki_fire.unity3d" }},
			{"jiroh_water", new List<string> { "1036823483" , "jiroh_water.unity3d" }},
			{"kamila_earth", new List<string> { "2201093556" , "kamila_earth.unity3d" }},
			{"kentoid_earth", new List<string> { "1016739924" , "kentoid_earth.unity3d" }},
			{"khrystal", new List<string> { "479804247" , "khrystal.unity3d" }},
			{"manticore", new List<string> { "3932846174" , "manticore.unity3d" }},
			{"nirvam", new List<string> { "2257194262" , "nirvam.unity3d" }},
			{"nunoo_earth", new List<string> { "2440323427" , "nunoo_earth.unity3d" }},
			{"ravana", new List<string> { "333593247" , "ravana.unity3d" }},
			{"sarge", new List<string> { "373883981" , "sarge.unity3d" }},
			{"tomato_earth", new List<string> { "3355655433" , "tomato_earth.unity3d" }},
			{"umari_f", new List<string> { "1951162405" , "umari_f.unity3d" }},
			{"angle_holy_blast", new List<string> { "2480494717" , "angle_holy_blast.unity3d" }},
			{"beam_up", new List<string> { "2136059186" , "beam_up.unity3d" }},
			{"blast", new List<string> { "309051230" , "blast.unity3d" }},
			{"boulder_bullet", new List<string> { "2987011810" , "boulder_bullet.unity3d" }},
			{"bubbleblast", new List<string> { "968660946" , "bubbleblast.unity3d" }},
			{"bullet_fx_earth", new List<string> { "3930599229" , "bullet_fx_earth.unity3d" }},
			{"bullet_fx_fire", new List<string> { "496987730" , "bullet_fx_fire.unity3d" }},
			{"bullet_fx_water", new List<string> { "3619097583" , "bullet_fx_water.unity3d" }},
			{"bullet_fx_wind", new List<string> { "2264963152" , "bullet_fx_wind.unity3d" }},
			{"burst_fx", new List<string> { "3137781043" , "burst_fx.unity3d" }},
			{"club_afterimage", new List<string> { "2654321854" , "club_afterimage.unity3d" }},
			{"critter_die_particles", new List<string> { "3487011466" , "critter_die_particles.unity3d" }},
			{"dash_smoke", new List<string> { "1469685048" , "dash_smoke.unity3d" }},
			{"debris_rocks", new List<string> { "2042892542" , "debris_rocks.unity3d" }},
			{"dirt_gust", new List<string> { "3574707916" , "dirt_gust.unity3d" }},
			{"dissipating_smoke", new List<string> { "2589369566" , "dissipating_smoke.unity3d" }},
			{"dust_smoke_main", new List<string> {"217055422" ,"dust_smoke_main.unity3d" }},
			{"earth_clamp", new List<string> { "300077057" , "earth_clamp.unity3d" }},
			{"earth_dig", new List<string> { "2510290646" , "earth_dig.unity3d" }},
			{"earth_pillar", new List<string> { "2320770005" , "earth_pillar.unity3d" }},
			{"fire_blast", new List<string> { "1191336903" , "fire_blast.unity3d" }},
			{"fire_combustion", new List<string> { "1443545286" , "fire_combustion.unity3d" }},
			{"fire_pillar", new List<string> { "1158035993" , "fire_pillar.unity3d" }},
			{"fire_tail", new List<string> { "558315436" , "fire_tail.unity3d" }},
			{"fireball", new List<string> { "1207675550" , "fireball.unity3d" }},
			{"flamethrower", new List<string> { "592377282" , "flamethrower.unity3d" }},
			{"glint", new List<string> { "4091834778" , "glint.unity3d" }},
			{"glitter_efx_head", new List<string> { "2931852174" , "glitter_efx_head.unity3d" }},
			{"guzzle", new List<string> { "672039786" , "guzzle.unity3d" }},
			{"hit_efx_big", new List<string> { "3859041165" , "hit_efx_big.unity3d" }},
			{"hit_efx_small", new List<string> { "3994405061" , "hit_efx_small.unity3d" }},
			{"holy_blast", new List<string> { "1097850238" , "holy_blast.unity3d" }},
			{"holy_pillar", new List<string> { "1803012748" , "holy_pillar.unity3d" }},
			{"insiduous_aura", new List<string> { "4035926329" , "insiduous_aura.unity3d" }},
			{"jar_blast", new List<string> { "3729079235" , "jar_blast.unity3d" }},
			{"kamila_multiple_slash", new List<string> { "1535196651" , "kamila_multiple_slash.unity3d" }},
			{"lightning", new List<string> { "756323190" , "lightning.unity3d" }},
			{"miniflames", new List<string> { "1483331329" , "miniflames.unity3d" }},
			{"multiple_slash", new List<string> { "1179005983" , "multiple_slash.unity3d" }},
			{"new_critter_ko", new List<string> { "2494960456" , "new_critter_ko.unity3d" }},
			{"poison", new List<string> { "4047893942" , "poison.unity3d" }},
			{"ripples", new List<string> { "3766177643" , "ripples.unity3d" }},
			{"rising_smoke", new List<string> { "2796818307" , "rising_smoke.unity3d" }},
			{"rollingball_firefx", new List<string> { "614317390" , "rollingball_firefx.unity3d" }},
			{"slash_fx", new List<string> { "2565739942" , "slash_fx.unity3d" }},
			{"sp_holy_blessing", new List<string> { "1002118876" , "sp_holy_blessing.unity3d" }},
			{"stun_main", new List<string> { "1681725235" , "stun_main.unity3d" }},
			{"water_pillar", new List<string> { "352864850" , "water_pillar.unity3d" }},
			{"water_ring", new List<string> { "2618044340" , "water_ring.unity3d" }},
			{"water_shower", new List<string> { "3806279526" , "water_shower.unity3d" }},
			{"water_tornado", new List<string> { "371050666" , "water_tornado.unity3d" }},
			{"waterball", new List<string> { "684540888" , "waterball.unity3d" }},
			{"waterball_tail", new List<string> { "2234509731" , "waterball_tail.unity3d" }},
			{"waterskid", new List<string> { "4014553024" , "waterskid.unity3d" }},
			{"wind_bullet", new List<string> { "732486560" , "wind_bullet.unity3d" }},
			{"wind_pillar", new List<string> { "4021796340" , "wind_pillar.unity3d" }},
			{"wind_tornado", new List<string> { "2683595809" , "wind_tornado.unity3d" }},
			{"wisp", new List<string> { "4107447163" , "wisp.unity3d" }},
			{"xslash_fx", new List<string> { "1511006315" , "xslash_fx.unity3d" }},
			{"boulder_bullets", new List<string> { "2711824896" , "boulder_bullets.unity3d" }},
			{"chenyl_wtr_bblxplosion", new List<string> { "3951550799" , "chenyl_wtr_bblxplosion.unity3d" }},
			{"earth_clamp_sfx", new List<string> { "4255607323" , "earth_clamp_sfx.unity3d" }},
			{"edt_earthpillar", new List<string> { "3123200738" , "edt_earthpillar.unity3d" }},
			{"edt_fireblast", new List<string> { "3891679593" , "edt_fireblast.unity3d" }},
			{"edt_firepillar", new List<string> { "2477852817" , "edt_firepillar.unity3d" }},
			{"edt_holyblast", new List<string> { "2584033413" , "edt_holyblast.unity3d" }},
			{"edt_holypillar", new List<string> { "3090796107" , "edt_holypillar.unity3d" }},
			{"edt_water_ring", new List<string> { "2570082422" , "edt_water_ring.unity3d" }},
			{"edt_waterpillar", new List<string> { "2289041936" , "edt_waterpillar.unity3d" }},
			{"edt_watertornado", new List<string> { "152090385" , "edt_watertornado.unity3d" }},
			{"edt_windpillar", new List<string> { "3085895495" , "edt_windpillar.unity3d" }},
			{"edt_windtornado", new List<string> { "101378442" , "edt_windtornado.unity3d" }},
			{"fire_combustion_sfx", new List<string> { "2543858693" , "fire_combustion_sfx.unity3d" }},
			{"hit", new List<string> { "1011658565" , "hit.unity3d" }},
			{"hitsfx_smackwhiz", new List<string> { "1468456024" , "hitsfx_smackwhiz.unity3d" }},
			{"ice_stinger", new List<string> { "1458293159" , "ice_stinger.unity3d" }},
			{"insdsaura", new List<string> { "1415406904" , "insdsaura.unity3d" }},
			{"nirvam_growl", new List<string> { "2903612044" , "nirvam_growl.unity3d" }},
			{"pioux_skill1", new List<string> { "149717948" , "pioux_skill1.unity3d" }},
			{"pioux_skill2", new List<string> { "2181114922" , "pioux_skill2.unity3d" }},
			{"pioux_skill3", new List<string> { "2527766571" , "pioux_skill3.unity3d" }},
			{"rollingball_fxsound2", new List<string> { "1355218135" , "rollingball_fxsound2.unity3d" }},
			{"s_fire_flamethrower", new List<string> { "3684057746" , "s_fire_flamethrower.unity3d" }},
			{"sfx_fireball", new List<string> { "1193154710" , "sfx_fireball.unity3d" }},
			{"sfx_waterball", new List<string> { "989414730" , "sfx_waterball.unity3d" }},
			{"shower", new List<string> { "3321703935" , "shower.unity3d" }},
			{"sp_beamupsfx", new List<string> { "4020402480" , "sp_beamupsfx.unity3d" }},
			{"sp_burstaura_sfx", new List<string> { "3540452370" , "sp_burstaura_sfx.unity3d" }},
			{"sparklesfx", new List<string> { "2472696385" , "sparklesfx.unity3d" }},
			{"spray", new List<string> { "3559956984" , "spray.unity3d" }},
			{"talas_slashfxcircle_sound", new List<string> { "339583004" , "talas_slashfxcircle_sound.unity3d" }},
			{"talas_xslash", new List<string> { "494963191" , "talas_xslash.unity3d" }},
			{"waterfireearthwind_bulletsfx", new List<string> { "1690517134" , "waterfireearthwind_bulletsfx.unity3d" }},
			{"ui_quest_world_ngui", new List<string> { "2798304726" , "ui_quest_world_ngui.unity3d" }},
			{"ui_qs_enigmaticspring_ngui", new List<string> { "2243211268" , "ui_qs_enigmaticspring_ngui.unity3d" }},
			{"ui_qs_capefjord_ngui", new List<string> { "1462011060" , "ui_qs_capefjord_ngui.unity3d" }},
			{"ui_qs_elnidomountains_ngui", new List<string> { "968652903" , "ui_qs_elnidomountains_ngui.unity3d" }},
			{"ui_qs_empyrianhalls_ngui", new List<string> { "1807857413" , "ui_qs_empyrianhalls_ngui.unity3d" }},
			{"ui_qs_lakerivienne_ngui", new List<string> { "1881276050" , "ui_qs_lakerivienne_ngui.unity3d" }},
			{"ui_qs_mountmordun_ngui", new List<string> { "1395348203" , "ui_qs_mountmordun_ngui.unity3d" }},
			{"ui_qs_mushroomforest_ngui", new List<string> { "2122489856" , "ui_qs_mushroomforest_ngui.unity3d" }},
			{"ui_qs_tavonruins_ngui", new List<string> { "1408680100" , "ui_qs_tavonruins_ngui.unity3d" }},
			{"stage_cape_fjord", new List<string> { "1381686282" , "stage_cape_fjord.unity3d" }},
			{"stage_el_nido", new List<string> { "4054479309" , "stage_el_nido.unity3d" }},
			{"stage_empyrian_halls", new List<string> { "2997873975" , "stage_empyrian_halls.unity3d" }},
			{"stage_enigmatic_springs", new List<string> { "3322449343" , "stage_enigmatic_springs.unity3d" }},
			{"stage_lake_rivienne", new List<string> { "3053966283" , "stage_lake_rivienne.unity3d" }},
			{"stage_mount_mordun", new List<string> { "3667801726" , "stage_mount_mordun.unity3d" }},
			{"stage_mushroom_forest", new List<string> { "2786259262" , "stage_mushroom_forest.unity3d" }},
			{"stage_tavon_ruins", new List<string> { "1617664408" , "stage_tavon_ruins.unity3d" }},
			{"intgame", new List<string> { "4119875045" , "intgame.unity3d" }}
		}; 
		
		// asset bundle names and version numbers on the server for CC1
		public static readonly Dictionary<string,List<string>> abDownloadList = new Dictionary<string, List<string>>
		{
			{"aveline_earth", new List<string> { "3853163911" , "aveline_earth.unity3d" }},
			{"dirin", new List<string> { "484348545" , "dirin.unity3d" }},
			{"ehman_e", new List<string> { "4207024105" , "ehman_e.unity3d" }},
			{"ghast_wind", new List<string> { "3823198932" , "ghast_wind.unity3d" }},
			{"girardo_earth", new List<string> { "2508979555" , "girardo_earth.unity3d" }},
			{"gram_holy", new List<string> { "2884393910" , "gram_holy.unity3d" }},
			{"homura", new List<string> { "1103787551" , "homura.unity3d" }},
			{"hoorah_pioux", new List<string> { "134187977" , "hoorah_pioux.unity3d" }},
			{"igknite", new List<string> { "161302305" , "igknite.unity3d" }},
			{"igknite_feera", new List<string> { "212405719" , "igknite_feera.unity3d" }},
			{"jairiki_fire", new List<string> { "682956215" , "jairiki_fire.unity3d" }},
			{"jiroh_water", new List<string> { "1036823483" , "jiroh_water.unity3d" }},
			{"kamila_earth", new List<string> { "2201093556" , "kamila_earth.unity3d" }},
			{"kentoid_earth", new List<string> { "1016739924" , "kentoid_earth.unity3d" }},
			{"khrystal", new List<string> { "479804247" , "khrystal.unity3d" }},
			{"manticore", new List<string> { "3932846174" , "manticore.unity3d" }},
			{"nirvam", new List<string> { "2257194262" , "nirvam.unity3d" }},
			{"nunoo_earth", new List<string> { "2440323427" , "nunoo_earth.unity3d" }},
			{"ravana", new List<string> { "333593247" , "ravana.unity3d" }},
			{"sarge", new List<string> { "373883981" , "sarge.unity3d" }},
			{"tomato_earth", new List<string> { "3355655433" , "tomato_earth.unity3d" }},
			{"umari_f", new List<string> { "1951162405" , "umari_f.unity3d" }},
			{"angle_holy_blast", new List<string> { "2480494717" , "angle_holy_blast.unity3d" }},
			{"beam_up", new List<string> { "2136059186" , "beam_up.unity3d" }},
			{"blast", new List<string> { "309051230" , "blast.unity3d" }},
			{"boulder_bullet", new List<string> { "2987011810" , "boulder_bullet.unity3d" }},
			{"bubbleblast", new List<string> { "968660946" , "bubbleblast.unity3d" }},
			{"bullet_fx_earth", new List<string> { "3930599229" , "bullet_fx_earth.unity3d" }},
			{"bullet_fx_fire", new List<string> { "496987730" , "bullet_fx_fire.unity3d" }},
			{"bullet_fx_water", new List<string> { "3619097583" , "bullet_fx_water.unity3d" }},
			{"bullet_fx_wind", new List<string> { "2264963152" , "bullet_fx_wind.unity3d" }},
			{"burst_fx", new List<string> { "3137781043" , "burst_fx.unity3d" }},
			{"club_afterimage", new List<string> { "2654321854" , "club_afterimage.unity3d" }},
			{"critter_die_particles", new List<string> { "3487011466" , "critter_die_particles.unity3d" }},
			{"dash_smoke", new List<string> { "1469685048" , "dash_smoke.unity3d" }},
			{"debris_rocks", new List<string> { "2042892542" , "debris_rocks.unity3d" }},
			{"dirt_gust", new List<string> { "3574707916" , "dirt_gust.unity3d" }},
			{"dissipating_smoke", new List<string> { "2589369566" , "dissipating_smoke.unity3d" }},
			{"dust_smoke_main", new List<string> {"217055422" ,"dust_smoke_main.unity3d" }},
			{"earth_clamp", new List<string> { "300077057" , "earth_clamp.unity3d" }},
			{"earth_dig", new List<string> { "2510290646" , "earth_dig.unity3d" }},
			{"earth_pillar", new List<string> { "2320770005" , "earth_pillar.unity3d" }},
			{"fire_blast", new List<string> { "1191336903" , "fire_blast.unity3d" }},
			{"fire_combustion", new List<string> { "1443545286" , "fire_combustion.unity3d" }},
			{"fire_pillar", new List<string> { "1158035993" , "fire_pillar.unity3d" }},
			{"fire_tail", new List<string> { "558315436" , "fire_tail.unity3d" }},
			{"fireball", new List<string> { "1207675550" , "fireball.unity3d" }},
			{"flamethrower", new List<string> { "592377282" , "flamethrower.unity3d" }},
			{"glint", new List<string> { "4091834778" , "glint.unity3d" }},
			{"glitter_efx_head", new List<string> { "2931852174" , "glitter_efx_head.unity3d" }},
			{"guzzle", new List<string> { "672039786" , "guzzle.unity3d" }},
			{"hit_efx_big", new List<string> { "3859041165" , "hit_efx_big.unity3d" }},
			{"hit_efx_small", new List<string> { "3994405061" , "hit_efx_small.unity3d" }},
			{"holy_blast", new List<string> { "1097850238" , "holy_blast.unity3d" }},
			{"holy_pillar", new List<string> { "1803012748" , "holy_pillar.unity3d" }},
			{"insiduous_aura", new List<string> { "4035926329" , "insiduous_aura.unity3d" }},
			{"jar_blast", new List<string> { "3729079235" , "jar_blast.unity3d" }},
			{"kamila_multiple_slash", new List<string> { "1535196651" , "kamila_multiple_slash.unity3d" }},
			{"lightning", new List<string> { "756323190" , "lightning.unity3d" }},
			{"miniflames", new List<string> { "1483331329" , "miniflames.unity3d" }},
			{"multiple_slash", new List<string> { "1179005983" , "multiple_slash.unity3d" }},
			{"new_critter_ko", new List<string> { "2494960456" , "new_critter_ko.unity3d" }},
			{"poison", new List<string> { "4047893942" , "poison.unity3d" }},
			{"ripples", new List<string> { "3766177643" , "ripples.unity3d" }},
			{"rising_smoke", new List<string> { "2796818307" , "rising_smoke.unity3d" }},
			{"rollingball_firefx", new List<string> { "614317390" , "rollingball_firefx.unity3d" }},
			{"slash_fx", new List<string> { "2565739942" , "slash_fx.unity3d" }},
			{"sp_holy_blessing", new List<string> { "1002118876" , "sp_holy_blessing.unity3d" }},
			{"stun_main", new List<string> { "1681725235" , "stun_main.unity3d" }},
			{"water_pillar", new List<string> { "352864850" , "water_pillar.unity3d" }},
			{"water_ring", new List<string> { "2618044340" , "water_ring.unity3d" }},
			{"water_shower", new List<string> { "3806279526" , "water_shower.unity3d" }},
			{"water_tornado", new List<string> { "371050666" , "water_tornado.unity3d" }},
			{"waterball", new List<string> { "684540888" , "waterball.unity3d" }},
			{"waterball_tail", new List<string> { "2234509731" , "waterball_tail.unity3d" }},
			{"waterskid", new List<string> { "4014553024" , "waterskid.unity3d" }},
			{"wind_bullet", new List<string> { "732486560" , "wind_bullet.unity3d" }},
			{"wind_pillar", new List<string> { "4021796340" , "wind_pillar.unity3d" }},
			{"wind_tornado", new List<string> { "2683595809" , "wind_tornado.unity3d" }},
			{"wisp", new List<string> { "4107447163" , "wisp.unity3d" }},
			{"xslash_fx", new List<string> { "1511006315" , "xslash_fx.unity3d" }},
			{"boulder_bullets", new List<string> { "2711824896" , "boulder_bullets.unity3d" }},
			{"chenyl_wtr_bblxplosion", new List<string> { "3951550799" , "chenyl_wtr_bblxplosion.unity3d" }},
			{"earth_clamp_sfx", new List<string> { "4255607323" , "earth_clamp_sfx.unity3d" }},
			{"edt_earthpillar", new List<string> { "3123200738" , "edt_earthpillar.unity3d" }},
			{"edt_fireblast", new List<string> { "3891679593" , "edt_fireblast.unity3d" }},
			{"edt_firepillar", new List<string> { "2477852817" , "edt_firepillar.unity3d" }},
			{"edt_holyblast", new List<string> { "2584033413" , "edt_holyblast.unity3d" }},
			{"edt_holypillar", new List<string> { "3090796107" , "edt_holypillar.unity3d" }},
			{"edt_water_ring", new List<string> { "2570082422" , "edt_water_ring.unity3d" }},
			{"edt_waterpillar", new List<string> { "2289041936" , "edt_waterpillar.unity3d" }},
			{"edt_watertornado", new List<string> { "152090385" , "edt_watertornado.unity3d" }},
			{"edt_windpillar", new List<string> { "3085895495" , "edt_windpillar.unity3d" }},
			{"edt_windtornado", new List<string> { "101378442" , "edt_windtornado.unity3d" }},
			{"fire_combustion_sfx", new List<string> { "2543858693" , "fire_combustion_sfx.unity3d" }},
			{"hit", new List<string> { "1011658565" , "hit.unity3d" }},
			{"hitsfx_smackwhiz", new List<string> { "1468456024" , "hitsfx_smackwhiz.unity3d" }},
			{"ice_stinger", new List<string> { "1458293159" , "ice_stinger.unity3d" }},
			{"insdsaura", new List<string> { "1415406904" , "insdsaura.unity3d" }},
			{"nirvam_growl", new List<string> { "2903612044" , "nirvam_growl.unity3d" }},
			{"pioux_skill1", new List<string> { "149717948" , "pioux_skill1.unity3d" }},
			{"pioux_skill2", new List<string> { "2181114922" , "pioux_skill2.unity3d" }},
			{"pioux_skill3", new List<string> { "2527766571" , "pioux_skill3.unity3d" }},
			{"rollingball_fxsound2", new List<string> { "1355218135" , "rollingball_fxsound2.unity3d" }},
			{"s_fire_flamethrower", new List<string> { "3684057746" , "s_fire_flamethrower.unity3d" }},
			{"sfx_fireball", new List<string> { "1193154710" , "sfx_fireball.unity3d" }},
			{"sfx_waterball", new List<string> { "989414730" , "sfx_waterball.unity3d" }},
			{"shower", new List<string> { "3321703935" , "shower.unity3d" }},
			{"sp_beamupsfx", new List<string> { "4020402480" , "sp_beamupsfx.unity3d" }},
			{"sp_burstaura_sfx", new List<string> { "3540452370" , "sp_burstaura_sfx.unity3d" }},
			{"sparklesfx", new List<string> { "2472696385" , "sparklesfx.unity3d" }},
			{"spray", new List<string> { "3559956984" , "spray.unity3d" }},
			{"talas_slashfxcircle_sound", new List<string> { "339583004" , "talas_slashfxcircle_sound.unity3d" }},
			{"talas_xslash", new List<string> { "494963191" , "talas_xslash.unity3d" }},
			{"waterfireearthwind_bulletsfx", new List<string> { "1690517134" , "waterfireearthwind_bulletsfx.unity3d" }},
			{"ui_quest_world_ngui", new List<string> { "2798304726" , "ui_quest_world_ngui.unity3d" }},
			{"ui_qs_enigmaticspring_ngui", new List<string> { "2243211268" , "ui_qs_enigmaticspring_ngui.unity3d" }},
			{"ui_qs_capefjord_ngui", new List<string> { "1462011060" , "ui_qs_capefjord_ngui.unity3d" }},
			{"ui_qs_elnidomountains_ngui", new List<string> { "968652903" , "ui_qs_elnidomountains_ngui.unity3d" }},
			{"ui_qs_empyrianhalls_ngui", new List<string> { "1807857413" , "ui_qs_empyrianhalls_ngui.unity3d" }},
			{"ui_qs_lakerivienne_ngui", new List<string> { "1881276050" , "ui_qs_lakerivienne_ngui.unity3d" }},
			{"ui_qs_mountmordun_ngui", new List<string> { "1395348203" , "ui_qs_mountmordun_ngui.unity3d" }},
			{"ui_qs_mushroomforest_ngui", new List<string> { "2122489856" , "ui_qs_mushroomforest_ngui.unity3d" }},
			{"ui_qs_tavonruins_ngui", new List<string> { "1408680100" , "ui_qs_tavonruins_ngui.unity3d" }},
			{"stage_cape_fjord", new List<string> { "1381686282" , "stage_cape_fjord.unity3d" }},
			{"stage_el_nido", new List<string> { "4054479309" , "stage_el_nido.unity3d" }},
			{"stage_empyrian_halls", new List<string> { "2997873975" , "stage_empyrian_halls.unity3d" }},
			{"stage_enigmatic_springs", new List<string> { "3322449343" , "stage_enigmatic_springs.unity3d" }},
			{"stage_lake_rivienne", new List<string> { "3053966283" , "stage_lake_rivienne.unity3d" }},
			{"stage_mount_mordun", new List<string> { "3667801726" , "stage_mount_mordun.unity3d" }},
			{"stage_mushroom_forest", new List<string> { "2786259262" , "stage_mushroom_forest.unity3d" }},
			{"stage_tavon_ruins", new List<string> { "1617664408" , "stage_tavon_ruins.unity3d" }},
			{"intgame", new List<string> { "4119875045" , "intgame.unity3d" }}
		};

		/// <summary>
		/// Shares some keys with the main tables but carries different element-0 numbers. For
		/// example, stage_el_nido is 692188987 here but 4054479309 in abDownloadList. The static
		/// constructor and GetAssetBundleCRC take their numbers only from the two main tables, so
		/// no method of this class returns these values; anything wanting them has to read this
		/// dictionary directly.
		/// </summary>
		public static readonly Dictionary<string,List<string>> abDelayedDownloadList = new Dictionary<string, List<string>>
		{
			{"ui_qs_capefjord_ngui", new List<string> { "3916661414" , "ui_qs_capefjord_ngui.unity3d" }},
			{"ui_qs_elnidomountains_ngui", new List<string> { "3886090248" , "ui_qs_elnidomountains_ngui.unity3d" }},
			{"ui_qs_empyrianhalls_ngui", new List<string> { "506890886" , "ui_qs_empyrianhalls_ngui.unity3d" }},
			{"ui_qs_lakerivienne_ngui", new List<string> { "1522768909" , "ui_qs_lakerivienne_ngui.unity3d" }},
			{"ui_qs_mountmordun_ngui", new List<string> { "1195350351" , "ui_qs_mountmordun_ngui.unity3d" }},
			{"stage_el_nido", new List<string> { "692188987" , "stage_el_nido.unity3d" }},
			{"stage_cape_fjord", new List<string> { "3299431401" , "stage_cape_fjord.unity3d" }},
			{"stage_empyrian_halls", new List<string> { "2113742236" , "stage_empyrian_halls.unity3d" }},
			{"stage_lake_rivienne", new List<string> { "3458544950" , "stage_lake_rivienne.unity3d" }},
			{"stage_mount_mordun", new List<string> { "2531396601" , "stage_mount_mordun.unity3d" }}
		};
		

		// deletable assetbundles for asset management
		public static readonly string[] deleteList = 
		{
			"iphone_Testbundle1.unity3d",
			"stable.unity3d",
			"shop.unity3d",
			"shrine.unity3d",
			"camp.unity3d",
			"ui_hub.unity3d",
			"quest.unity3d",
			"feed.unity3d",
			"minigame.unity3d",
			"ui_common_ngui.unity3d",
			"ui_storage_ngui.unity3d",
			"ui_shop_ngui.unity3d",
			"ui_assistant_ngui.unity3d",
			"ui_shrine_ngui.unity3d",
			"ui_shrine_name_critt.unity3d",
			"ui_shop_buy_qty.unity3d",
			"ui_shop_window_ngui.unity3d",
			"ui_fb_daily_login.unity3d",
			"ui_training_ground.unity3d",
			"ui_hub_ngui.unity3d",
			"ui_camp_feed_ngui.unity3d"
		};

		/// <summary>
		/// Static field initializers run before this body, so both dictionaries are already
		/// populated when it reads them. The setting is sampled only here. If
		/// Networking.CorporateSettings changes after the class is first touched, the three arrays
		/// keep reflecting the old table while GetAssetBundleCRC follows the new one. The arrays
		/// and the lookup agree only when the setting is fixed before first access.
		/// </summary>
		static AssetBundleDownloadList()
		{
			
			// init a few stuff
			Debug.Log("assetbundle preprocessor directive: UNITY_ANDROID");
			// The two branches differ only in which table they read. The arrays therefore have the
			// same shape and suffix rules for either setting, just different contents and lengths.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) 
			{
				// Sized from the table's Count, so the loop below fills every slot exactly once
				// and leaves no null names or paths.
				names = new string[abDownloadListForTelnotix.Count];
				paths = new string[abDownloadListForTelnotix.Count];
				onlineVersions = new uint[abDownloadListForTelnotix.Count];
				// Shared cursor that keeps the three arrays aligned. names[i], paths[i] and
				// onlineVersions[i] always come from the same dictionary entry.
				int i = 0;
				// Length of the file extension, used below to decide whether a key already ends
				// with it.
				int ofs = AssetBundleManager.ASSETBUNDLE_FILE_EXT.Length;
								
				// Array positions follow the dictionary's enumeration order. Callers should pair
				// items by index across the three arrays rather than rely on the order the entries
				// are written in the source.
				foreach(KeyValuePair<string,List<string>> p in abDownloadListForTelnotix) {
					names[i] = p.Key;
					// Parses element 0 of the entry; for example, "3853163911" for aveline_earth
					// becomes 3853163911u. A value above 4294967295 would throw OverflowException,
					// and text with non-digits would throw FormatException, aborting type
					// initialization.
					onlineVersions[i] = System.Convert.ToUInt32(p.Value[0]);
					// The path starts as a copy of the key. The extension test below decides
					// whether it is used as-is or gets a suffix.
					paths[i] = p.Key;
					
					// Appends the extension when the key is no longer than the extension, or when
					// its last occurrence is not at the very end of the key. With an illustrative
					// extension ".x" (length 2), key "ab.x" gives LastIndexOf 2, which equals 4 -
					// 2, so nothing is added. Key "ab" has 2 >= 2, so it becomes "ab.x". The
					// length test also makes a key equal to the extension, or one that does not
					// contain it at all, get the suffix.
					if(ofs >= p.Key.Length || p.Key.LastIndexOf(AssetBundleManager.ASSETBUNDLE_FILE_EXT) != (p.Key.Length-ofs)) {
						paths[i] += AssetBundleManager.ASSETBUNDLE_FILE_EXT;
					}
					// Advances only after all three slots for this entry are written, which is
					// what keeps the arrays in step.
					i++;
				}
				
			} else {
				// Fallback for every setting other than TELNOTIX. Builds the same three arrays
				// from abDownloadList with identical rules.
				names = new string[abDownloadList.Count];
				paths = new string[abDownloadList.Count];
				onlineVersions = new uint[abDownloadList.Count];
				// Separate cursor for this branch, again shared by all three arrays so each index
				// refers to one entry.
				int i = 0;
				int ofs = AssetBundleManager.ASSETBUNDLE_FILE_EXT.Length;
								
				foreach(KeyValuePair<string,List<string>> p in abDownloadList) {
					names[i] = p.Key;
					// Same parse as the other branch; for example, "484348545" for dirin becomes
					// 484348545u. The same exceptions apply to a malformed or too-large value.
					onlineVersions[i] = System.Convert.ToUInt32(p.Value[0]);
					paths[i] = p.Key;
					
					// Same suffix test as the TELNOTIX branch, so a key already ending in the
					// extension is stored unchanged and any other key gains it.
					if(ofs >= p.Key.Length || p.Key.LastIndexOf(AssetBundleManager.ASSETBUNDLE_FILE_EXT) != (p.Key.Length-ofs)) {
						paths[i] += AssetBundleManager.ASSETBUNDLE_FILE_EXT;
					}
					i++;
				}
			}
		}
		
		/// <summary>
		/// Returns the shared array itself rather than a copy, so writing into it changes what
		/// every later caller sees. The length equals the Count of whichever table the static
		/// constructor chose.
		/// </summary>
		public static string[] Names()
		{
			return names;
		}

		/// <summary>
		/// Paths()[i] names the same bundle as Names()[i] and OnlineVersions()[i]. It is the same
		/// shared array instance on every call.
		/// </summary>
		public static string[] Paths()
		{
			return paths;
		}

		/// <summary>
		/// For the same bundle, this array holds the number that GetAssetBundleCRC returns, as long
		/// as the setting has not changed since the class was initialized. Both come from element 0
		/// of the same entry.
		/// </summary>
		public static uint[] OnlineVersions()
		{
			return onlineVersions;
		}

		/// <summary>
		/// Looks up by table key, such as "dirin", not by file name; "dirin.unity3d" is not a key
		/// and yields null. An unknown name logs a warning and returns null. A null abName makes
		/// Dictionary.ContainsKey throw ArgumentNullException. The string is parsed again on every
		/// call instead of being read from onlineVersions.
		/// </summary>
		public static uint? GetAssetBundleCRC(string abName)
		{
			// Re-reads the setting on each call. This branch returns in both of its cases, so a
			// name missing from the TELNOTIX table never falls back to abDownloadList.
			if(Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX) {
				if(abDownloadListForTelnotix.ContainsKey(abName)) {
					// Parses element 0 of the matching entry; for example, "4119875045" for
					// intgame yields 4119875045u. This number is the same one the static
					// constructor stores as that bundle's online version.
					return System.Convert.ToUInt32(abDownloadListForTelnotix[abName][0]);
				} else {
					// A missing name is reported rather than thrown. Callers must handle the null
					// result to tell an unknown bundle from a real number.
					UnityEngine.Debug.LogWarning("asset bundle "+abName+" does not exist");
					return null;
				}
			}
			
			// Reached only when the setting is not TELNOTIX, so only abDownloadList is consulted
			// here.
			if(abDownloadList.ContainsKey(abName)) {
				// Same parse as the TELNOTIX branch, so the result matches that bundle's slot in
				// OnlineVersions() when the setting was the same at initialization.
				return System.Convert.ToUInt32(abDownloadList[abName][0]);
			} else {
				// Same warning-and-null result as the TELNOTIX branch, so callers see one
				// behaviour for unknown names whichever table is active.
				UnityEngine.Debug.LogWarning("asset bundle "+abName+" does not exist");
				return null;
			}
		}
	}
}
