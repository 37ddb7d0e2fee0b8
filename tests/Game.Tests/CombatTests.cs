/*
 * Tests for the combat components, driven by the host's frame clock and physics. The scene is
 * built from box colliders placed on named layers, with a UnitHandler id on the ones that act as
 * units. The tests cover laser raycasts, drawing, scrolling and scopes, and growing overlap
 * spheres that report to C# or Lua callbacks. They also cover hurt, freeze and level-change tints,
 * boss effect, bone and look-at switching, the player shield, timed missile launches, particle-hit
 * forwarding, auto-deletion, and HP bars and pips. Most asserts are worked distances or times, for
 * example a box's near face at its centre minus half its depth.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : World
{
    /// <summary>
    /// Unlike Make, this helper returns the object as it is, with no activation step. Tests use it
    /// for objects that need no enable-time wiring.
    /// </summary>
    static GameObject Add(string name, Transform parent, params System.Type[] types)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (var t in types) go.AddComponent(t);
        return go;
    }

    /// <summary>A box collider of size s at p on that layer, a unit with that id when id >= 0.</summary>
    static GameObject Box(string name, string layer, Vector3 p, Vector3 s, int id = -1)
    {
        GameObject go = Add(name, null, typeof(BoxCollider));
        go.layer = LayerMask.NameToLayer(layer);
        go.transform.position = p;
        go.GetComponent<BoxCollider>().size = s;
        // A UnitHandler id is only added when id is non-negative. The laser test gives the ally
        // the gun's own id 1.
        if (id >= 0) go.AddComponent<UnitHandler>().id = id;
        return go;
    }

    static void Set(object o, string field, object value)
    {
        // Writes a non-public instance field by reflection, for fields the tests cannot reach
        // directly.
        o.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(o, value);
    }

    [Fact]
    public void LaserHitsNearestAcrossItsWidthDrawsScopesAndScrolls()
    {
        GameObject gun = Add("Gun", null, typeof(UnitHandler));
        gun.GetComponent<UnitHandler>().id = 1;
        // Buddy shares the gun's unit id and Shield sits on the "Shield" layer. The beam passes
        // both, since its first hit is Edge at z 6.
        Box("Buddy", "Solider", new Vector3(0, 0, 2), Vector3.one, 1);
        Box("Shield", "Shield", new Vector3(0, 0, 3), Vector3.one);
        // Edge is only 0.2 wide and sits at x 0.4. Only a beam wider than about 0.6 reaches it.
        GameObject edge = Box("Edge", "Monster", new Vector3(0.4f, 0, 6), new Vector3(0.2f, 1, 0.2f), 2);
        GameObject mid = Box("Mid", "Monster", new Vector3(0, 0, 7), Vector3.one, 3);
        GameObject wall = Box("Wall", "Wall", new Vector3(0, 0, 9), new Vector3(4, 4, 1));
        Box("Behind", "Monster", new Vector3(0, 0, 12), Vector3.one, 4);

        GameObject end = Add("End", null);
        Add("Fx", end.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>().playOnAwake = false;
        GameObject laser = Make("Laser", gun.transform, typeof(LineRenderer), typeof(LaserRaycast), typeof(LaserDraw), typeof(LaserEffect));
        var draw = laser.GetComponent<LaserDraw>();
        var ray = laser.GetComponent<LaserRaycast>();
        var line = laser.GetComponent<LineRenderer>();
        draw.pointerEnd = end;
        var fx = laser.GetComponent<LaserEffect>();
        // Index 1 selects the second of the two line materials to scroll, at speed 2.
        fx.materialIndexs = new[] { 1 };
        fx.scrollSpeeds = new[] { 2f };
        line.sharedMaterials = new[] { new Material((Shader)null), new Material((Shader)null) };
        laser.SetActive(true);

        draw.maxLength = 20;
        draw.width = 0.8f;
        // StartDraw starts the particle system on the pointer end before any frame runs.
        draw.StartDraw();
        Assert.True(end.GetComponentInChildren<ParticleSystem>().isPlaying);
        Run(0.1f);
        Assert.Same(edge.transform, ray.GetHitInfo().transform);
        // Edge is 0.2 deep around z 6, so its near face is at 5.9. The 0.8-wide beam spans x ±0.4,
        // touches Edge's x 0.3–0.5, and stops there before Mid's face at 6.5.
        Assert.Equal(5.9f, draw.laserLength, 3);
        Assert.Equal(5.9f, line.GetPosition(1).z, 3);
        // The end marker sits 0.1 short of the hit, at 5.8, and faces back toward the gun along
        // −z.
        Assert.Equal(5.8f, end.transform.position.z, 3);
        Assert.Equal(-1f, end.transform.forward.z, 3);

        // through: only the wall stops the beam; the raycast is switched off
        draw.through = true;
        Run(0.1f);
        Assert.False(ray.enabled);
        Assert.Equal(8.5f, draw.laserLength, 3);
        Assert.Same(wall.transform, ray.GetAllHitWallInfo().transform);
        RaycastHit[] all = ray.GetAllHitInfo();
        // The beam's rays give seven hits in total. Edge is struck once and Mid twice; no hit is
        // on the wall or on "Behind" past it.
        Assert.Equal(7, all.Length);
        Assert.Equal(1, all.Count(h => h.transform == edge.transform));
        Assert.Equal(2, all.Count(h => h.transform == mid.transform));
        Assert.DoesNotContain(all, h => h.transform == wall.transform || h.transform.name == "Behind");

        // narrow beam: one centre ray, which misses the edge unit
        draw.through = false;
        // A 0.1 width leaves only the centre ray, at x 0, which misses Edge and hits Mid.
        draw.width = 0.1f;
        Run(0.1f);
        Assert.Same(mid.transform, ray.GetHitInfo().transform);

        Material[] mats = line.materials;
        Assert.Equal(0f, mats[0].mainTextureOffset.x);
        float x0 = mats[1].mainTextureOffset.x;
        // The running scroll routine is stopped, the private direction is forced to 1, and the
        // global speed is set to 1.5. Over 0.1 s the offset then grows by 2 × 1.5 × 0.1 = 0.3, and
        // material 0 is not scrolled.
        fx.StopAllCoroutines(); Set(fx, "aniDir", 1f); fx.SetGlobalSpeed(1.5f);
        Run(0.1f);
        Assert.Equal(x0 + 2f * 1.5f * 0.1f, mats[1].mainTextureOffset.x, 1e-4f);

        GameObject scope = Add("Scope", gun.transform, typeof(LineRenderer), typeof(LaserScope));
        Run(0.1f);
        // The scope line ends at 2.5, the near face of the Shield box at z 3. Turned to face −z it
        // hits nothing and draws its full 60 units.
        Assert.Equal(2.5f, scope.GetComponent<LineRenderer>().GetPosition(1).z, 3);
        scope.transform.forward = Vector3.back;
        Run(0.1f);
        Assert.Equal(-60f, scope.GetComponent<LineRenderer>().GetPosition(1).z, 3);
    }

    /// <summary>
    /// Collects only the values of a Lua table, in its iteration order.
    /// </summary>
    static List<object> Values(LuaTable t)
    {
        var r = new List<object>();
        foreach (DictionaryEntry e in t) r.Add(e.Value);
        return r;
    }

    /// <summary>
    /// Reads _Strength from the material instances, the ones that the hurt effects write.
    /// </summary>
    static float[] Strength(Renderer r) { return r.materials.Select(m => m.GetFloat("_Strength")).ToArray(); }

    static Renderer Mesh(string name, Transform parent, int materials)
    {
        var r = Add(name, parent, typeof(MeshRenderer)).GetComponent<Renderer>();
        r.sharedMaterials = Enumerable.Range(0, materials).Select(i => new Material((Shader)null)).ToArray();
        return r;
    }

    [Fact]
    public void SpheresGrowToTheirRadiusAndReportTheCollidersInside()
    {
        Collider a = Box("A", "Monster", new Vector3(0.5f, 0, 0), Vector3.one * 0.2f).GetComponent<Collider>();
        Collider b = Box("B", "Player", new Vector3(0.9f, 0, 0), Vector3.one * 0.2f).GetComponent<Collider>();
        Collider far = Box("Far", "Monster", new Vector3(3, 0, 0), Vector3.one).GetComponent<Collider>();
        var sphere = Add("Sphere", null, typeof(OverlapSphereDynamic)).GetComponent<OverlapSphereDynamic>();
        // At spread speed 2 the radius is 0.2 after 0.1 s, short of A's near face at 0.4. At 0.3 s
        // it is 0.6, so A is reported.
        sphere.spreadSpeed = 2;
        var seen = new List<Collider[]>();
        sphere.onCollisionsHandler = seen.Add;
        // The mask admits only "Monster", so B on "Player" is never in these reports.
        sphere.Begin(1 << LayerMask.NameToLayer("Monster"));
        Run(0.1f);
        Assert.Empty(seen);
        Run(0.2f);
        Assert.Equal(new[] { a }, seen.Last());
        // After Begin(0), every report so far still holds only A, and the reports stop within a
        // second.
        sphere.Begin(0);
        Run(1f);
        int n = seen.Count;
        Assert.All(seen, cs => Assert.Equal(new[] { a }, cs));
        Run(0.5f);
        Assert.Equal(n, seen.Count);
        // With no mask, B is reported too. Far, 2.5 beyond its own near face, stays outside the
        // sphere's final reach.
        sphere.Begin();
        Run(1f);
        Assert.Equal(new[] { a, b }, seen.Last());

        LuaScriptMgr lua = Lua();
        // Both Lua tables append each collider they are handed. clear reuses freeze's On function
        // with its own hits table.
        lua.DoString("freeze = { hits = {} } function freeze.On(self, cs) for i = 1, #cs do self.hits[#self.hits + 1] = cs[i] end end " +
                     "clear = { hits = {}, On = freeze.On }");
        var fz = Add("Freeze", null, typeof(FreezeDynamic)).GetComponent<FreezeDynamic>();
        fz.spreadSpeed = 10;
        // The Lua function and its self table are passed separately, so each handler writes into
        // its own table.
        fz.setFreezeColliderDelegate(lua.GetLuaFunction("freeze.On"), (LuaTable)lua["freeze"]);
        GameObject cbo = Add("Clear", null, typeof(ClearBullets));
        cbo.transform.position = new Vector3(3, 0, 0);
        var cb = cbo.GetComponent<ClearBullets>();
        cb.spreadSpeed = 10;
        cb.setClearBulletsColliderDelegate(lua.GetLuaFunction("clear.On"), (LuaTable)lua["clear"]);
        fz.Begin();
        // The clear sphere is centred at x 3 with a Monster mask. Only Far, centred there, appears
        // in its hits, while freeze collects A and B.
        cb.Begin(1 << LayerMask.NameToLayer("Monster"));
        Run(0.5f);
        Assert.Equal(new object[] { a, b }, Values((LuaTable)lua["freeze.hits"]).Distinct());
        Assert.Equal(new object[] { far }, Values((LuaTable)lua["clear.hits"]).Distinct());
    }

    [Fact]
    public void HitFlashRisesAndFallsOnceAndTintsFreezeAndLevel()
    {
        GameObject boss = Make("Boss", null, typeof(BeHurtEffect), typeof(Boss5ChangeLevel));
        Renderer r0 = Mesh("Body0", boss.transform, 2), r1 = Mesh("Body1", boss.transform, 1);
        var fx = boss.GetComponent<BeHurtEffect>();
        fx.rd = r0;
        boss.GetComponent<Boss5ChangeLevel>().rds = new[] { r0, r1 };
        boss.SetActive(true);
        // One frame before Play lets the effect set up on its renderer.
        Host.Frame(0.01f);

        fx.Play();
        Host.Frame(0.02f);
        // After 0.02 s the flash on both materials is between 0.5 and 1.
        Assert.All(Strength(r0), v => Assert.InRange(v, 0.5f, 1f));
        Host.Frame(0.02f);
        // A Play during a running flash does not restart it; the flash is over by the next frame.
        fx.Play();
        Host.Frame(0.02f);
        Assert.Equal(new[] { 0f, 0f }, Strength(r0));
        Host.Frame(0.02f);
        Assert.Equal(new[] { 0f, 0f }, Strength(r0));
        // Once the flash has ended, Play starts a new one.
        fx.Play();
        Host.Frame(0.02f);
        Assert.All(Strength(r0), v => Assert.True(v > 0.5f));

        fx.PlayFreeze();
        Run(0.3f);
        // Freeze holds a steady strength of 0.55 and a fixed tint, and a hit flash during freeze
        // leaves it at 0.55.
        Assert.Equal(new[] { 0.55f, 0.55f }, Strength(r0));
        Assert.Equal(new Color(0, 0.5568628f, 1, 1), r0.materials[1].GetColor("_HurtColor"));
        fx.Play();
        Run(0.1f);
        Assert.Equal(new[] { 0.55f, 0.55f }, Strength(r0));
        // EndFreeze resets strength to 0 and _HurtColor to white at once.
        fx.EndFreeze();
        Assert.Equal(new[] { 0f, 0f }, Strength(r0));
        Assert.Equal(Color.white, r0.materials[0].GetColor("_HurtColor"));

        fx.PlayChangeLevel();
        Run(0.3f);
        // The level change holds 0.7 with its own tint until the "OnChangeLevelEvent" message
        // clears it.
        Assert.Equal(new[] { 0.7f, 0.7f }, Strength(r0));
        Assert.Equal(new Color(1f, 0.87058824f, 0f, 1), r0.materials[0].GetColor("_HurtColor"));
        boss.SendMessage("OnChangeLevelEvent", 1);
        Assert.Equal(new[] { 0f, 0f }, Strength(r0));
        Assert.Equal(Color.white, r0.materials[1].GetColor("_HurtColor"));
        fx.EndChangeLevel();
        // After the level-1 event and EndChangeLevel, a hit flashes r1, the second of the level
        // renderers, and r0 stays at 0.
        fx.Play();
        Host.Frame(0.02f);
        Assert.True(Strength(r1)[0] > 0.5f);
        Assert.Equal(new[] { 0f, 0f }, Strength(r0));
    }

    [Fact]
    public void BossPartsSwitchEffectsBonesAndLookAtThePlayer()
    {
        GameObject boss = Make("Boss", null, typeof(BodyEffects), typeof(BossChangeLevel), typeof(Boss5HeadLookTarget));
        var fxs = new ParticleSystem[6];
        var names = new[] { "effectMove", "effectFly", "effectAttack", "effectShoot", "effectDizzy", "effectDead" };
        var body = boss.GetComponent<BodyEffects>();
        for (int i = 0; i < 6; i++)
        {
            GameObject e = Add(names[i], boss.transform);
            fxs[i] = Add("ps", e.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
            // BodyEffects' public fields are named like the effect objects, so each is filled by
            // reflection in the same order as fxs.
            typeof(BodyEffects).GetField(names[i]).SetValue(body, e);
        }
        GameObject bone = Add("Bone", boss.transform);
        bone.SetActive(false);
        boss.GetComponent<BossChangeLevel>().bones = new[] { bone };
        var look = boss.GetComponent<Boss5HeadLookTarget>();
        look.body = Add("Body", boss.transform).transform;
        look.head = Add("Head", look.body).transform;
        look.head.localPosition = new Vector3(0, 2, 0);
        GameObject player = Add("Player", null);
        player.transform.position = new Vector3(10, 12, 0);

        boss.SetActive(true);
        // Enabling the boss switches the inactive bone on. The level-1 event switches it off
        // again.
        Assert.True(bone.activeSelf);
        Run(0.1f);
        Assert.All(fxs, p => Assert.False(p.isPlaying));
        body.SetEffectActive(2, true);
        // Index 9 is past the six effects and starts nothing, and only index 2's particle plays.
        body.SetEffectActive(9, true);
        Assert.True(fxs[2].isPlaying);
        Assert.Equal(1, fxs.Count(p => p.isPlaying));
        body.SetEffectActive(2, false);
        Assert.False(fxs[2].isPlaying);

        boss.SendMessage("OnChangeLevelEvent", 1);
        Assert.False(bone.activeSelf);
        Run(0.1f);
        // At level 1 the body keeps facing +z.
        Assert.Equal(1f, look.body.forward.z, 3);
        boss.SendMessage("OnChangeLevelEvent", 2);
        Run(0.1f);
        // From level 2 the body turns flat toward the player at (10, 12, 0), giving forward +x.
        // The head, 2 up, aims along (10, 10, 0), so its forward y is 0.7071.
        Assert.Equal(1f, look.body.forward.x, 3);
        Assert.Equal(0.7071f, look.head.forward.y, 3);
        player.transform.position = new Vector3(0, 2, -10);
        // After "OnBossDead" the look-at stops, so moving the player has no effect until
        // ResumeLookTarget. The body then faces the player at −z.
        boss.SendMessage("OnBossDead");
        Run(0.1f);
        Assert.Equal(1f, look.body.forward.x, 3);
        look.ResumeLookTarget();
        Run(0.1f);
        Assert.Equal(-1f, look.body.forward.z, 3);
    }

    [Fact]
    public void PlayerShieldLeavesOneHpOnAKillingHitBelowTheThreshold()
    {
        GameObject go = Make("Player", null, typeof(PlayerShield));
        ParticleSystem ps = Add("Guard", go.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        ps.playOnAwake = false;
        var shield = go.GetComponent<PlayerShield>();
        Set(shield, "protectedParticle", ps);
        go.SetActive(true);
        Run(0.1f);
        // CalcProtectedHp(current, change, max) passes the change through while the shield is off.
        Assert.Equal(-5f, shield.CalcProtectedHp(50, -5, 100));
        shield.StartProtected();
        // With the shield on, a loss at 80 of 100 and a heal at 70 pass through unchanged. A loss
        // at 70 returns 1 instead and starts the guard particle.
        Assert.Equal(-5f, shield.CalcProtectedHp(80, -5, 100));
        Assert.Equal(20f, shield.CalcProtectedHp(70, 20, 100));
        Assert.False(ps.isPlaying);
        Assert.Equal(1f, shield.CalcProtectedHp(70, -5, 100));
        Assert.True(ps.isPlaying);
        shield.EndProtected();
        // After EndProtected a zero change returns 0.
        Assert.Equal(0f, shield.CalcProtectedHp(50, 0, 100));
    }

    [Fact]
    public void SkillAnimEffectiveFiresMissilesInTurnUntilTheLastOrTheEnd()
    {
        GameObject boss = Add("Boss", null, typeof(UnitHandler));
        var shots = new List<GameObject>();
        boss.GetComponent<UnitHandler>().OnShootEffective = shots.Add;
        GameObject skill = Make("Skill", boss.transform, typeof(SkillAnimEffective));
        var s = skill.GetComponent<SkillAnimEffective>();
        s.shootMissiles = new Transform[3];
        s.firePoints = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            s.shootMissiles[i] = Add("Missile" + i, skill.transform).transform;
            s.shootMissiles[i].localScale = Vector3.one * 2;
            s.firePoints[i] = Add("Point" + i, skill.transform).transform;
        }
        // Each missile waits 0.05 s and then animates for 0.1 s.
        s.missilesAnimWaitTime = 0.05f;
        s.missilesAnimExecuteTime = 0.1f;
        skill.SetActive(true);
        Host.Frame(0.02f);

        skill.SendMessage("OnSkillAnimEffective", "BossShootEffect");
        // No shot is reported after 0.08 s, and one after 0.14 s. Missile 0 is scaled to zero as
        // it fires, while missile 1 is still at its original scale.
        for (int i = 0; i < 4; i++) Host.Frame(0.02f);
        Assert.Empty(shots);
        for (int i = 0; i < 3; i++) Host.Frame(0.02f);
        Assert.Single(shots);
        Assert.Equal(Vector3.zero, s.shootMissiles[0].localScale);
        Assert.Equal(2f, s.shootMissiles[1].localScale.x);
        for (int i = 0; i < 30; i++) Host.Frame(0.02f);
        // The missiles fire in turn from Point0 to Point2 and are all restored to their scale of
        // 2.
        Assert.Equal(new[] { "Point0", "Point1", "Point2" }, shots.Select(g => g.name));
        Assert.All(s.shootMissiles, m => Assert.Equal(2f, m.localScale.x, 3));

        skill.SendMessage("OnSkillAnimEffective", "BossShootEffect");
        for (int i = 0; i < 7; i++) Host.Frame(0.02f);
        // "BossShootEnd" after 0.14 s of the second volley stops it after one shot, giving 4 in
        // all.
        skill.SendMessage("OnSkillAnimEffective", "BossShootEnd");
        for (int i = 0; i < 20; i++) Host.Frame(0.02f);
        Assert.Equal(4, shots.Count);
    }

    [Fact]
    public void ParticleHitsGoToTheUnitAndAutoDeleteWaitsItsTime()
    {
        GameObject unit = Add("Unit", null, typeof(UnitHandler));
        var hits = new List<GameObject>();
        unit.GetComponent<UnitHandler>().OnParticleCollision = hits.Add;
        GameObject part = Add("Part", unit.transform, typeof(ParticleCollision));
        GameObject bullet = Add("Bullet", null);
        // A collision is forwarded to the UnitHandler on the parent. A ParticleCollision with no
        // unit above it reports nothing.
        part.SendMessage("OnParticleCollision", bullet);
        Add("Loose", null, typeof(ParticleCollision)).SendMessage("OnParticleCollision", bullet);
        Assert.Equal(new[] { bullet }, hits);

        GameObject timed = Make("Timed", null, typeof(AutoDelete));
        // A 0.5 s duration keeps Timed alive at 0.4 s and destroys it by 0.6 s.
        timed.GetComponent<AutoDelete>().duration = 0.5f;
        timed.SetActive(true);
        GameObject fx = Add("Fx", null, typeof(AutoDelete));
        // With no duration set, Fx lasts as long as its particle system's 1 s and is gone by 1.1
        // s.
        Add("ps", fx.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>().duration = 1f;
        GameObject kept = Make("Kept", null, typeof(AutoDelete));
        int called = 0;
        // With OnDeleteHandler set, the handler is called once and the object is kept.
        kept.GetComponent<AutoDelete>().OnDeleteHandler = () => called++;
        kept.SetActive(true);
        Run(0.4f);
        Assert.True(timed != null);
        Run(0.2f);
        Assert.True(timed == null);
        Assert.True(fx != null);
        Run(0.5f);
        Assert.True(fx == null);
        Assert.Equal(1, called);
        Assert.True(kept != null);
    }

    [Fact]
    public void HpBarTrailsDamageClimbsOnHealFlashesAndHides()
    {
        GameObject bar = Make("Bar", null, typeof(HpBar));
        var hp = bar.GetComponent<HpBar>();
        hp.m_hpSlider = Add("Hp", bar.transform, typeof(Slider)).GetComponent<Slider>();
        hp.m_damageSlider = Add("Damage", bar.transform, typeof(Slider)).GetComponent<Slider>();
        hp.m_splashSlider = Add("Splash", bar.transform, typeof(Slider)).GetComponent<Slider>();
        Image splash = Add("Fill", hp.m_splashSlider.transform, typeof(Image)).GetComponent<Image>();
        Image back = Add("Back", bar.transform, typeof(Image)).GetComponent<Image>();
        hp.m_maxHp = 100;
        hp.m_isAutoHide = true;
        bar.SetActive(true);
        // With auto-hide on, the back image is fully faded after 1.5 s of no change.
        Run(1.5f);
        Assert.Equal(1f, hp.m_hpSlider.value);
        Assert.Equal(0f, back.color.a, 3);

        // A hit of −30 out of 100 drops the HP slider to 0.7 at once and shows the back. It also
        // shows the splash slider at the old value 1, whose fill alpha pulses.
        hp.GotDamage(-30);
        Assert.Equal(1f, back.color.a);
        Assert.Equal(0.7f, hp.m_hpSlider.value, 3);
        Assert.True(hp.m_splashSlider.gameObject.activeSelf);
        Assert.Equal(1f, hp.m_splashSlider.value);
        Run(0.1f);
        Assert.Equal(1f, hp.m_damageSlider.value);
        Assert.InRange(splash.color.a, 0.31f, 0.69f);
        Run(0.4f);
        // The damage slider trails: it is still at 1 after 0.1 s and at 0.7 by 0.5 s. It and the
        // splash are then hidden with alpha back at 0.3.
        Assert.Equal(0.7f, hp.m_damageSlider.value, 3);
        Assert.False(hp.m_damageSlider.gameObject.activeSelf);
        Assert.False(hp.m_splashSlider.gameObject.activeSelf);
        Assert.Equal(0.3f, splash.color.a, 3);

        // The true flag animates the heal. From 0.7 toward 0.9 the slider reads 0.85 after 0.1 s
        // and 0.9 by 0.3 s.
        hp.SetCurHp(90, true);
        Host.Frame(0.1f);
        Assert.Equal(0.85f, hp.m_hpSlider.value, 3);
        Run(0.2f);
        Assert.Equal(0.9f, hp.m_hpSlider.value, 3);
        Assert.Equal(1f, back.color.a);
        hp.m_isHideWhenDamaged = true;
        // A −500 hit clamps the current HP to 0, and with hide-when-damaged on the back fades out
        // again.
        hp.GotDamage(-500);
        Assert.Equal(0, hp.m_curHP);
        Run(1.5f);
        Assert.Equal(0f, back.color.a, 3);
    }

    [Fact]
    public void HpEffectShowsPipsAndEasesTheFills()
    {
        GameObject go = Make("Hp", null, typeof(HpEffect));
        var hp = go.GetComponent<HpEffect>();
        hp.bottom = Add("Bottom", go.transform, typeof(Image)).GetComponent<Image>();
        hp.top = Add("Top", go.transform, typeof(Image)).GetComponent<Image>();
        hp.effect = Add("Effect", go.transform, typeof(Image)).GetComponent<Image>();
        hp.maxItems = Add("Max", go.transform).transform;
        hp.hpItems = Add("Cur", go.transform).transform;
        for (int i = 0; i < 5; i++) { Add("m" + i, hp.maxItems); Add("h" + i, hp.hpItems); }
        GameObject heart = Make("Heart", go.transform, typeof(DOTweenAnimation));
        hp.dta = heart.GetComponent<DOTweenAnimation>();
        hp.dta.animationType = DOTweenAnimationType.Scale;
        hp.dta.endValueV3 = Vector3.one * 2;
        hp.dta.duration = 0.2f;
        hp.dta.autoPlay = hp.dta.autoKill = false;
        heart.SetActive(true);
        go.SetActive(true);

        hp.SetMax(3);
        // The HP is capped at the max of 3, so SetHp(9) then SetHp(2) leaves three max pips and
        // two HP pips active.
        hp.SetHp(9);
        hp.SetHp(2);
        Assert.Equal(new[] { true, true, true, false, false }, hp.maxItems.Cast<Transform>().Select(t => t.gameObject.activeSelf));
        Assert.Equal(new[] { true, true, false, false, false }, hp.hpItems.Cast<Transform>().Select(t => t.gameObject.activeSelf));

        hp.Reset(1);
        // Play(0.5) sets the effect fill at once and scales the heart to 2 over 0.2 s. The top
        // fill keeps 1 until SlideUpdate runs.
        hp.Play(0.5f);
        Run(0.3f);
        Assert.Equal(2f, heart.transform.localScale.x, 3);
        Assert.Equal(1f, hp.top.fillAmount);
        hp.SlideUpdate();
        Assert.Equal(0.5f, hp.effect.fillAmount);
        Host.Frame(0.2f);
        Assert.Equal(0.5f, hp.top.fillAmount);
        // After SlideUpdate the top fill reaches 0.5 in 0.2 s while the bottom fill trails at 0.8
        // and reaches 0.5 later.
        Assert.Equal(0.8f, hp.bottom.fillAmount, 3);
        Run(0.5f);
        Assert.Equal(0.5f, hp.bottom.fillAmount);

        hp.Play(0.9f);
        hp.SlideUpdate();
        Host.Frame(0.2f);
        // When the new value is higher, top and bottom rise together, 0.7 after 0.2 s and 0.9
        // after the rest.
        Assert.Equal(0.7f, hp.top.fillAmount, 3);
        Assert.Equal(0.7f, hp.bottom.fillAmount, 3);
        Run(0.5f);
        Assert.Equal(0.9f, hp.top.fillAmount);
        Assert.Equal(0.9f, hp.bottom.fillAmount);
        // A drop to 0.1 interrupted by a rise to 1 still ends with the top fill at 1.
        hp.Play(0.1f); hp.SlideUpdate(); Host.Frame(0.2f);
        hp.Play(1f); hp.SlideUpdate(); Run(1f);
        Assert.Equal(1f, hp.top.fillAmount);
    }

    [Fact]
    public void LuaDrivesLaserBodyEffectsAndHpEffect()
    {
        LuaScriptMgr lua = Lua();
        Box("Target", "Monster", new Vector3(0, 0, 3), Vector3.one);
        GameObject go = Add("Laser", null, typeof(LaserRaycast));
        var ray = go.GetComponent<LaserRaycast>();
        GameObject boss = Make("Boss", null, typeof(BodyEffects));
        GameObject shoot = Add("Shoot", boss.transform);
        ParticleSystem ps = Add("ps", shoot.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        boss.GetComponent<BodyEffects>().effectShoot = shoot;
        boss.SetActive(true);
        GameObject hpo = Add("Hp", null, typeof(HpEffect));
        hpo.GetComponent<HpEffect>().hpItems = hpo.transform;
        for (int i = 0; i < 3; i++) Add("h" + i, hpo.transform);
        lua["ray"] = ray;
        lua["body"] = boss.GetComponent<BodyEffects>();
        lua["hp"] = hpo.GetComponent<HpEffect>();
        Run(0.1f);
        Assert.False(ps.isPlaying);

        object[] r = lua.DoString("ray.maxLength = 5 ray.rayWidth = 0.1 ray:StartRaycast() body:SetEffectActive(3, true) hp:SetHp(1) " +
                                  "return ray.maxLength, body.effectShoot, hp.hpItems");
        // Lua numbers come back as doubles, so the max length reads 5.0. The objects return as the
        // same instances.
        Assert.Equal(new object[] { 5.0, shoot, hpo.transform }, r);
        Run(0.1f);
        // The centre ray of the 0.1-wide raycast hits the Target's near face at 2.5.
        Assert.Equal(2.5f, ray.GetHitInfo().distance, 3);
        Assert.True(ps.isPlaying);
        // SetHp(1) over three children leaves one active.
        Assert.Equal(1, hpo.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
    }

    [Fact]
    public void RendersVisibleHidesChildrenAndPaperSortLayerSetsTheOrder()
    {
        GameObject root = Add("Root", null, typeof(MeshRenderer));
        Renderer child = Add("Child", root.transform, typeof(MeshRenderer)).GetComponent<Renderer>();
        var rv = root.AddComponent<RendersVisible>();
        // hide disables only the child renderers; the root's own renderer stays enabled. show
        // enables them again.
        rv.hide();
        Assert.False(child.enabled);
        Assert.True(root.GetComponent<Renderer>().enabled);
        rv.show();
        Assert.True(root.GetComponent<Renderer>().enabled);
        Assert.True(child.enabled);

        GameObject paper = Make("Paper", null, typeof(MeshRenderer), typeof(PaperSortLayer));
        // The sortingLayer value is written to the renderer's sortingOrder, giving 5. The bare
        // object without a renderer must not throw.
        paper.GetComponent<PaperSortLayer>().sortingLayer = 5;
        paper.SetActive(true);
        Add("Bare", null, typeof(PaperSortLayer));
        Run(0.1f);
        Assert.Equal(5, paper.GetComponent<Renderer>().sortingOrder);
        Assert.Empty(Host.Exceptions);
    }
}
