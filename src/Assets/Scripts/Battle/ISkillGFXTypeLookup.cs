/*
 * Defines a fixed catalogue of skill graphics entries, one class per effect, each implementing
 * ISkillGFXTypeLookup by returning hard-coded constants. No class holds state or takes input:
 * every getter returns a literal, and scaleFactor builds a new Vector3 on each call. Because
 * Vector3 is a value type, the caller gets a copy, so changing it cannot alter the entry. Each
 * class supplies the same eight properties, and an entry's name string does not always match its
 * class name. Several entries share every flag and scale and differ only in their strings.
 */
using UnityEngine;

namespace zalsario
{
	/// <summary>
	/// Has no asset path and no spawn-point name, only the arena flag; HideInGroundOff repeats
	/// every value except the name string, so the two entries differ solely by name.
	/// </summary>
	public class HideInGround : ISkillGFXTypeLookup {
		public string name { get { return "HIDE_IN_GROUND"; } }
		public string url { get { return string.Empty; } }
		public bool isLocal { get { return false; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty;  } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Matches HideInGround on every property except name, including the empty url and the (-1, -1,
	/// -1) scale.
	/// </summary>
	public class HideInGroundOff : ISkillGFXTypeLookup {
		public string name { get { return "HIDE_IN_GROUND_OFF"; } }
		public string url { get { return string.Empty; } }
		public bool isLocal { get { return false; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty;  } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Local, non-arena entry tied to the GFX_HOLY_BLAST spawn point; its scaleFactor has a
	/// negative x and positive y and z.
	/// </summary>
	public class HolyBlast : ISkillGFXTypeLookup {
		public string name { get { return "HOLY_BLAST"; } }
		public string url { get { return "gfx/holy_blast"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_HOLY_BLAST";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}
	
	/// <summary>
	/// Arena entry with an asset path but no spawn-point name; unlike HolyPillar and the other (1,
	/// -1, -1) entries, it is not placed on the enemy.
	/// </summary>
	public class HolyBlessing : ISkillGFXTypeLookup {
		public string name { get { return "HOLY_BLESSING"; } }
		public string url { get { return "gfx/sp_holy_blessing"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty;}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// One of the entries with isPlacedOnEnemy true; every such entry here also has isArena true
	/// and an empty spawnPtName.
	/// </summary>
	public class HolyPillar : ISkillGFXTypeLookup {
		public string name { get { return "HOLY_PILLAR"; } }
		public string url { get { return "gfx/holy_pillar"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty;}}
		public bool isPlacedOnEnemy { get { return true; } }
		public Vector3 scaleFactor { get { return new Vector3(1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Same flags and scaleFactor as HolyBlast, differing only in name, asset path and spawn point.
	/// </summary>
	public class InsiduousAura : ISkillGFXTypeLookup {
		public string name { get { return "INSIDUOUS_AURA"; } }
		public string url { get { return "gfx/insiduous_aura"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_INSIDUOUS_AURA";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Its name reads MINIGAME_JUMP rather than following the class name; it reuses RisingSmoke's
	/// asset path but differs from it in isLocal, spawn point and scale.
	/// </summary>
	public class JumpGFX : ISkillGFXTypeLookup {
		public string name { get { return "MINIGAME_JUMP"; } }
		public string url { get { return "gfx/rising_smoke"; } }
		public bool isLocal { get { return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "RUN"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		/// <summary>
		/// Uniform 1.2 on every axis; together with LandGFX's 1.4, these are the only scale
		/// components here that are not 1 or -1.
		/// </summary>
		public Vector3 scaleFactor { get { return new Vector3(1.2f, 1.2f, 1.2f); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Shares the RUN spawn point with JumpGFX and Run; its scaleFactor is a uniform 1.4.
	/// </summary>
	public class LandGFX : ISkillGFXTypeLookup {
		public string name { get { return "MINIGAME_LAND"; } }
		public string url { get { return "gfx/dust_smoke_main"; } }
		public bool isLocal { get { return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "RUN"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(1.4f, 1.4f, 1.4f); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Placed on the enemy like the pillar and tornado entries, but its scaleFactor is (-1, 1, 1)
	/// rather than their (1, -1, -1).
	/// </summary>
	public class Lightning : ISkillGFXTypeLookup {
		public string name { get { return "LIGHTNING"; } }
		public string url { get { return "gfx/lightning"; } }
		public bool isLocal { get { return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty;}}
		public bool isPlacedOnEnemy { get { return true; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// The only entry whose isPlacedAtBack is true; it is also non-local and has a (1, 1, 1) scale.
	/// </summary>
	public class Ripples : ISkillGFXTypeLookup {
		public string name { get { return "RIPPLES"; } }
		public string url { get { return "gfx/ripples"; } }
		public bool isLocal { get { return false; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_RIPPLES";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(1, 1, 1); } }
		public bool isPlacedAtBack { get { return true; } }
	}

	/// <summary>
	/// Non-local entry using the same gfx/rising_smoke path as JumpGFX, but attached to its own
	/// GFX_RISING_SMOKE spawn point.
	/// </summary>
	public class RisingSmoke : ISkillGFXTypeLookup {
		public string name { get { return "RISING_SMOKE"; } }
		public string url { get { return "gfx/rising_smoke"; } }
		public bool isLocal { get { return false; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_RISING_SMOKE";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Its name is MINIGAME_RUN; together with JumpGFX and LandGFX, it forms the MINIGAME_ group,
	/// all of which use the RUN spawn point.
	/// </summary>
	public class Run : ISkillGFXTypeLookup {
		public string name { get { return "MINIGAME_RUN"; } }
		public string url { get { return "gfx/dash_smoke"; } }
		public bool isLocal { get { return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "RUN"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Non-local, non-arena, with unit scale on every axis; apart from isPlacedAtBack and its
	/// strings, it matches Ripples.
	/// </summary>
	public class Shower : ISkillGFXTypeLookup {
		public string name { get { return "SHOWER"; } }
		public string url { get { return "gfx/water_shower"; } }
		public bool isLocal { get { return false; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_SHOWER";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Arena entry with no spawn point and a (-1, 1, 1) scale; its asset path,
	/// gfx/glitter_efx_head, does not follow its name.
	/// </summary>
	public class Sparkle : ISkillGFXTypeLookup {
		public string name { get { return "SPARKLE"; } }
		public string url { get { return "gfx/glitter_efx_head"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty;}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}
	
	/// <summary>
	/// Uses the short spawn-point name STUN instead of a GFX_ prefix, and is the only entry scaled
	/// (-1, -1, 1).
	/// </summary>
	public class StunHalo : ISkillGFXTypeLookup {
		public string name { get { return "STUN_HALO"; } }
		public string url { get { return "gfx/stun_main"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "STUN";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, -1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}
	
	/// <summary>
	/// Has no asset path and no spawn point; it is the only non-arena entry with an empty
	/// spawnPtName and, like the HideInGround pair, one of the three with an empty url.
	/// </summary>
	public class TintUpdate : ISkillGFXTypeLookup {
		public string name { get { return "TINT_UPDATE"; } }
		public string url { get { return string.Empty; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return string.Empty;}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Non-local, while WaterBallTail is local; otherwise the two share flags and the (-1, 1, 1)
	/// scale.
	/// </summary>
	public class WaterBall : ISkillGFXTypeLookup {
		public string name { get { return "WATER_BALL"; } }
		public string url { get { return "gfx/waterball"; } }
		public bool isLocal {get {return false; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WATER_BALL";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Differs from WaterBall in isLocal and in its own asset path and spawn point.
	/// </summary>
	public class WaterBallTail : ISkillGFXTypeLookup {
		public string name { get { return "WATER_BALL_TAIL"; } }
		public string url { get { return "gfx/waterball_tail"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WATER_BALL_TAIL";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Same flags and scale as WindBullets, differing only in the strings.
	/// </summary>
	public class WaterBullets : ISkillGFXTypeLookup {
		public string name { get { return "WATER_BULLETS"; } }
		public string url { get { return "gfx/bullet_fx_water"; } }
		public bool isLocal {get {return true;} }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WATER_BULLETS";}}
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// The only entry scaled (1, -1, 1).
	/// </summary>
	public class WaterGuzzle : ISkillGFXTypeLookup {
		public string name { get { return "WATER_GUZZLE"; } }
		public string url { get { return "gfx/guzzle"; } }
		public bool isLocal { get { return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WATER_GUZZLE"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(1, -1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Its asset path, gfx/jar_blast, does not follow its name; its flags and scale match
	/// HolyBlast.
	/// </summary>
	public class WaterJet : ISkillGFXTypeLookup {
		public string name { get { return "WATER_JET"; } }
		public string url { get { return "gfx/jar_blast"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WATER_JET"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Has the same flags and scale as HolyPillar, WindPillar, WaterTornado and WindTornado: arena,
	/// local, placed on the enemy, no spawn point, scale (1, -1, -1).
	/// </summary>
	public class WaterPillar : ISkillGFXTypeLookup {
		public string name { get { return "WATER_PILLAR"; } }
		public string url { get { return "gfx/water_pillar"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty;}}
		public bool isPlacedOnEnemy { get { return true; } }
		public Vector3 scaleFactor { get { return new Vector3(1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// The only arena entry that names a spawn point, GFX_WATER_RING; it is not placed on the
	/// enemy.
	/// </summary>
	public class WaterRing : ISkillGFXTypeLookup {
		public string name { get { return "WATER_RING"; } }
		public string url { get { return "gfx/water_ring"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return "GFX_WATER_RING"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Non-local and non-arena, with its own GFX_WATER_SKID spawn point and a (-1, 1, 1) scale,
	/// matching WaterBall's flags.
	/// </summary>
	public class WaterSkid : ISkillGFXTypeLookup {
		public string name { get { return "WATER_SKID"; } }
		public string url { get { return "gfx/waterskid"; } }
		public bool isLocal { get { return false; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WATER_SKID"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Same flags and scale as WaterPillar, differing only in name and asset path.
	/// </summary>
	public class WaterTornado : ISkillGFXTypeLookup {
		public string name { get { return "WATER_TORNADO"; } }
		public string url { get { return "gfx/water_tornado"; } }
		public bool isLocal { get { return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty; } }
		public bool isPlacedOnEnemy { get { return true; } }
		public Vector3 scaleFactor { get { return new Vector3(1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Distinct from WindBullets below: each has its own name, asset path and spawn point, though
	/// their flags and scale are equal.
	/// </summary>
	public class WindBullet : ISkillGFXTypeLookup {
		public string name { get { return "WIND_BULLET"; } }
		public string url { get { return "gfx/wind_bullet"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WIND_BULLET"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	public class WindBullets : ISkillGFXTypeLookup {
		public string name { get { return "WIND_BULLETS"; } }
		public string url { get { return "gfx/bullet_fx_wind"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WIND_BULLETS"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Matches WaterPillar in every property that is not a string.
	/// </summary>
	public class WindPillar : ISkillGFXTypeLookup {
		public string name { get { return "WIND_PILLAR"; } }
		public string url { get { return "gfx/wind_pillar"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty; } }
		public bool isPlacedOnEnemy { get { return true; } }
		public Vector3 scaleFactor { get { return new Vector3(1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Its name is WIND_SLASH and its spawn point GFX_WIND_SLASH, neither of which follows the
	/// class name.
	/// </summary>
	public class WindRoundSlash : ISkillGFXTypeLookup {
		public string name { get { return "WIND_SLASH"; } }
		public string url { get { return "gfx/slash_fx"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WIND_SLASH"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Local and non-arena with a (-1, 1, 1) scale, the same as WindRoundSlash and WindXSlash.
	/// </summary>
	public class WindSlashMultiple : ISkillGFXTypeLookup {
		public string name { get { return "WIND_SLASH_MULTIPLE"; } }
		public string url { get { return "gfx/multiple_slash"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WIND_SLASH_MULTIPLE"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Matches WindPillar and WaterTornado in every property that is not a string.
	/// </summary>
	public class WindTornado : ISkillGFXTypeLookup {
		public string name { get { return "WIND_TORNADO"; } }
		public string url { get { return "gfx/wind_tornado"; } }
		public bool isLocal { get { return true; } }
		public bool isArena { get { return true; } }
		public string spawnPtName { get { return string.Empty; } }
		public bool isPlacedOnEnemy { get { return true; } }
		public Vector3 scaleFactor { get { return new Vector3(1, -1, -1); } }
		public bool isPlacedAtBack { get { return false; } }
	}

	/// <summary>
	/// Shares flags and scale with WindRoundSlash and WindSlashMultiple, with its own
	/// GFX_WIND_X_SLASH spawn point.
	/// </summary>
	public class WindXSlash : ISkillGFXTypeLookup {
		public string name { get { return "WIND_X_SLASH"; } }
		public string url { get { return "gfx/xslash_fx"; } }
		public bool isLocal {get {return true; } }
		public bool isArena { get { return false; } }
		public string spawnPtName { get { return "GFX_WIND_X_SLASH"; } }
		public bool isPlacedOnEnemy { get { return false; } }
		public Vector3 scaleFactor { get { return new Vector3(-1, 1, 1); } }
		public bool isPlacedAtBack { get { return false; } }
	}
}
