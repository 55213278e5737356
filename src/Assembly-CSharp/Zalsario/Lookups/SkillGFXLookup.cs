/*
 * Maps a string key to one shared descriptor object that answers fixed questions about a skill
 * graphic: an asset path, a spawn point name, placement flags and a scale vector. The static
 * constructor fills one table once, keyed by each descriptor's own name property, and GFXReference
 * only reads it afterwards, so every call for the same key hands back the same instance. An
 * unknown key gets a logged warning and a null result.
 */
using System.Collections.Generic;
using UnityEngine;

namespace zalsario
{
	public class SkillGFXLookup : ISkillGFXLookup
	{
		/// <summary>
		/// Shared by all callers and all instances; keys use the default case-sensitive string
		/// comparison, so "blast" does not find the "BLAST" entry.
		/// </summary>
		static Dictionary<string, ISkillGFXTypeLookup> GFX_TYPE_REFERENCE;

		static SkillGFXLookup () {
			// Each entry builds two objects, one only to read its name as the key and one stored
			// as the value. Keys come from name, not the class name, so BubbleExplosion sits under
			// "BUBBLE_EXPLODE" and GfxFadeIn under "FADE_IN". A new entry whose name repeats an
			// existing key makes the initializer throw, which surfaces as a
			// TypeInitializationException the first time the class is used.
			GFX_TYPE_REFERENCE = new Dictionary<string, ISkillGFXTypeLookup>() {
				{ new BubbleExplosion().name, 			new BubbleExplosion()},
				{ new WaterSkid().name, 				new WaterSkid()},
				{ new HideInGround().name, 				new HideInGround()},
				{ new HideInGroundOff().name, 			new HideInGroundOff()},
				{ new DepthChangeBehindEnemy().name, 	new DepthChangeBehindEnemy()},
				{ new DepthChangeInFrontOfEnemy().name, new DepthChangeInFrontOfEnemy()},
				{ new ChangeTint().name, 				new ChangeTint()},
				{ new TintUpdate().name, 				new TintUpdate()},
				{ new FireDamage().name, 				new FireDamage()},
				{ new CameraShake().name, 				new CameraShake()},
				{ new EarthClamp().name, 				new EarthClamp()},
				{ new FireBall().name, 					new FireBall()},
				{ new WaterBall().name, 				new WaterBall()},
				{ new WaterBallTail().name, 			new WaterBallTail()},
				{ new Shower().name, 					new Shower()},
				{ new BoulderBullet().name, 			new BoulderBullet()},
				{ new FireCombustion().name, 			new FireCombustion()},
				{ new FlameThrower().name, 				new FlameThrower()},
				{ new InsiduousAura().name, 			new InsiduousAura()},
				{ new BeamUp().name, 					new BeamUp()},
				{ new WindBullets().name, 				new WindBullets()},
				{ new WindBullet().name, 				new WindBullet()},
				{ new WaterBullets().name, 				new WaterBullets()},
				{ new EarthBullets().name, 				new EarthBullets()},
				{ new FireBullets().name, 				new FireBullets()},
				{ new BurstAura().name, 				new BurstAura()},
				{ new WindRoundSlash().name, 			new WindRoundSlash()},
				{ new GfxFadeIn().name, 				new GfxFadeIn()},
				{ new GfxFadeOut().name, 				new GfxFadeOut()},
				{ new Sparkle().name, 					new Sparkle()},
				{ new WindXSlash().name, 				new WindXSlash()},
				{ new WindSlashMultiple().name, 		new WindSlashMultiple()},
				{ new FlameBall().name, 				new FlameBall()},
				{ new Blast().name, 					new Blast()},
				{ new WaterRing().name, 				new WaterRing()},
				{ new WindTornado().name, 				new WindTornado()},
				{ new WaterTornado().name, 				new WaterTornado()},
				{ new EarthPillar().name, 				new EarthPillar()},
				{ new FirePillar().name, 				new FirePillar()},
				{ new WaterPillar().name, 				new WaterPillar()},
				{ new WindPillar().name, 				new WindPillar()},
				{ new FireBlast().name, 				new FireBlast()},
				{ new HolyBlast().name, 				new HolyBlast()},
				{ new HolyPillar().name, 				new HolyPillar()},
				{ new AngleHolyBlast().name, 			new AngleHolyBlast()},
				{ new HolyBlessing().name, 				new HolyBlessing()},
				{ new DigEarth().name, 					new DigEarth()},
				{ new ClubAfterImage().name, 			new ClubAfterImage()},
				{ new DebrisRocks().name, 				new DebrisRocks()},
				{ new Glint().name, 					new Glint()},
				{ new DashSmoke().name, 				new DashSmoke()},
				{ new DirtGust().name, 					new DirtGust()},
				{ new Ripples().name, 					new Ripples()},
				{ new DustSmoke().name, 				new DustSmoke()},
				{ new RisingSmoke().name, 				new RisingSmoke()},
				{ new StunHalo().name, 					new StunHalo()},
				{ new DissipatingSmoke().name, 			new DissipatingSmoke()},
				{ new Lightning().name, 				new Lightning()},
				{ new GFXPoison().name, 				new GFXPoison()},
				{ new CrossSlash().name, 				new CrossSlash()},
				{ new Run().name, 						new Run()},
				{ new JumpGFX().name, 					new JumpGFX()},
				{ new LandGFX().name, 					new LandGFX()},
				{ new WaterJet().name, 					new WaterJet()},
				{ new WaterGuzzle().name, 				new WaterGuzzle()}
			};
		}

		/// <summary>
		/// Holds nothing; the table is reached through the static GFXReference, so no instance is
		/// needed.
		/// </summary>
		public SkillGFXLookup ()
		{}

		public static ISkillGFXTypeLookup GFXReference(string type){
			// A null type throws ArgumentNullException here rather than reaching the warning
			// branch.
			if (GFX_TYPE_REFERENCE.ContainsKey (type)) {
				return GFX_TYPE_REFERENCE [type];
			} else {
				Debug.LogWarning ("Asset " + type + " not found");
				// Callers must check for null before reading any property of the result.
				return null;
			}
		}
	}
}
