// One test a job of ../shared/jobs.md, through the scenes that the start builds, then the rules
// the jobs rest on. They share the engine's one scene, so they run one at a time in this class.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Clears the shared log first and returns a copy, so each call sees only the lines its own
    /// commands printed, in order.
    /// </summary>
    static List<string> Play(params string[] commands)
    {
        Engine.log.Clear();
        foreach (var command in commands) Game.Do(command);
        return Engine.log.ToList();
    }

    /// <summary>
    /// Throws when nothing has the name. With two objects of the same name, such as posGer, the
    /// first one created is found.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    static movimentoPlayer Ride(string stage)
    {
        // Five frames let every script run Start before the test reads or sets its fields. The
        // result is null on a first-person stage.
        Play("load " + stage, "wait 0.1");
        return Find("bike").GetComponent<movimentoPlayer>();
    }

    [Fact]
    public void J1_intro_opens_each_of_the_three_menus_at_random()
    {
        // Index 1 is the line after scene intro: the scene the intro asked for in its first frame,
        // loaded at the end of that frame.
        var opened = Enumerable.Range(0, 60).Select(_ => Play("load intro", "wait 0.02")[1]).Distinct().OrderBy(s => s);
        Assert.Equal(new[] { "scene menu1", "scene menu2", "scene menu3" }, opened);
    }

    [Fact]
    public void J2_promotion_panel_shows_after_half_a_second_and_closes()
    {
        // Wait 0.5 runs 25 frames and the panel must not be shown yet; it must show on the 26th
        // frame, at 0.52 s.
        Assert.DoesNotContain("show propaganda", Play("load menu1", "wait 0.5"));
        Assert.Contains("show propaganda", Play("wait 0.02"));
        // A click is one frame, and that frame must print nothing but the hide line.
        Assert.Equal("hide propaganda", Play("click fecha").Single());
    }

    [Fact]
    public void J2_store_button_opens_the_store_and_hides_the_panel_a_second_later()
    {
        // The click frame ends at 0.62 s. Nothing hides by 1.60 s, and the panel hides at 1.62 s,
        // one second after the click.
        var log = Play("load menu3", "wait 0.6", "click carparking", "wait 0.98");
        Assert.Contains("url market://details?id=com.norlador.rally.racing", log);
        Assert.DoesNotContain("hide propaganda", log);
        Assert.Contains("hide propaganda", Play("wait 0.02"));
    }

    [Fact]
    public void J3_play_spawns_the_fade_and_asks_for_the_chooser_two_seconds_later()
    {
        // The click runs the first frame, at 0.02 s, so 1.98 more seconds reach 2.00 s with no
        // request yet; the request comes on the next frame.
        var log = Play("load menu2", "click play", "wait 1.98");
        Assert.Contains("spawn fade", log);
        Assert.DoesNotContain(log, line => line.Contains("menuEscolha"));
        // menuEscolha has no builder, so Engine.Load prints the not-found line and keeps menu2 as
        // the scene.
        Assert.Contains("scene menuEscolha is not among these files", Play("wait 0.02"));
        Assert.Equal("menu2", Engine.scene);
    }

    [Fact]
    public void J4_fade_alpha_rises_a_fifth_a_second_and_stays_at_one()
    {
        // The click frame at 0.02 s plus 50 frames reach 1.02 s, and the alpha is read from the
        // last line, the status.
        Assert.EndsWith("alpha=0.20", Play("load menu1", "click play", "wait 1").Last());
        Assert.EndsWith("alpha=1.00", Play("wait 5").Last());
    }

    [Fact]
    public void J5_third_person_ride_follows_the_pedals_and_leans_with_the_tilt()
    {
        var ride = Ride("fase1_longe");
        var log = Play("set acelerando true", "wait 2");
        // Every wait ends with its status line, which SkipLast drops so that only the scripts' own
        // lines are compared.
        Assert.Equal(new[] { "audio bike off", "show acelerando" }, log.SkipLast(1));
        Assert.InRange(ride.deslocamento, 0.07f, 0.08f);
        Play("set acelerando false", "wait 1");
        Assert.InRange(ride.deslocamento, 0.07f, 0.08f);
        Play("set acelerando true", "wait 14");
        Assert.True(ride.deslocamento >= ride.deslocamentoMaximo);
        var z = ride.transform.position.z;
        Play("wait 0.02");
        // To three decimal places, one frame at top speed must add exactly deslocamento to z.
        Assert.Equal(z + ride.deslocamento, ride.transform.position.z, 3);

        log = Play("tilt -0.5", "wait 0.5", "tilt 0.1", "wait 0.1", "tilt 0.5", "wait 0.5", "tilt 0", "wait 0.1");
        // Field 2 of an animation line is the clip name, and the stub prints a line only when the
        // clip changes.
        Assert.Equal(new[] { "so_esquerda", "voltar_esquerda", "so_direita", "voltar_direita" },
            log.Where(line => line.StartsWith("animation")).Select(line => line.Split(' ')[2]));

        log = Play("set acelerando false", "wait 2");
        Assert.Equal(new[] { "hide acelerando", "audio bike on" }, log.SkipLast(1));
        Assert.InRange(ride.deslocamento, 0.55f, 0.57f);
        Play("wait 19");
        Assert.InRange(ride.deslocamento, 0.19f, 0.2f);
        Play("set acelerando true", "wait 10");
        Assert.Equal("hide acelerando", Play("set acelerando freiar", "wait 1").SkipLast(1).Single());
        Assert.InRange(ride.deslocamento, 0.19f, 0.2f);
    }

    [Fact]
    public void J6_first_person_ride_steers_without_lean()
    {
        // The tilt is set before the two seconds run and is reset to zero only after them.
        var log = Play("load fase3_fps", "wait 0.1", "set acelerando true", "tilt -0.5", "wait 2", "tilt 0");
        var ride = Find("bike").GetComponent<movimentoFP>();
        Assert.InRange(ride.deslocamento, 0.07f, 0.08f);
        Assert.True(ride.transform.position.x < 0);
        Assert.Contains("show acelerando", log);
        Assert.DoesNotContain(log, line => line.StartsWith("animation"));
        Assert.Equal(new[] { "hide acelerando", "audio bike on" }, Play("set acelerando false", "wait 1").SkipLast(1));
        Assert.InRange(ride.deslocamento, 0.07f, 0.08f);
        Play("set acelerando true", "wait 14");
        Assert.True(ride.deslocamento >= ride.deslocamentoMaximo);
        Assert.Contains("hide acelerando", Play("set acelerando freiar", "wait 2.1"));
        Assert.InRange(ride.deslocamento, 0.19f, 0.2f);
    }

    [Fact]
    public void J7_traffic_comes_toward_the_bike_every_physics_step()
    {
        Play("load fase2_longe", "wait 1");
        // Fifty frames take the traffic from 400 to 390, which is 0.2 a frame.
        Assert.Equal(390, Find("traffic").transform.position.z, 2);
    }

    [Fact]
    public void J8_clock_counts_down_seventy_seconds_and_calls_time_up_once()
    {
        // After 1.1 s the clock reads 069, 68 s later it reads 001, and within the next 3 s it
        // reads 000 along with the time-up lines.
        Assert.EndsWith("clock=069", Play("load fase1_longe", "wait 1.1").Last());
        Assert.EndsWith("clock=001", Play("wait 68").Last());
        Assert.Equal("false", PlayerPrefs.GetString("bateu"));
        var log = Play("wait 3");
        Assert.Equal(new[] { "sound gameOver", "show timesup" }, log.SkipLast(1));
        Assert.EndsWith("clock=000", log.Last());
        Assert.Equal("true", PlayerPrefs.GetString("bateu"));
    }

    [Theory]
    [InlineData(171, "clock=170")]
    [InlineData(351, "clock=350")]
    public void Clock_shows_the_hundreds_above_a_hundred(int stored, string shown)
    {
        // tempo_corrida parses as a number, so it is stored with SetInt after the stage has
        // started; one second later, 171 must read 170.
        Play("load fase1_longe", "wait 0.1", $"set tempo_corrida {stored}");
        Assert.EndsWith(shown, Play("wait 1").Last());
    }

    [Fact]
    public void J9_road_ahead_spawns_once_when_the_bike_enters()
    {
        var ride = Ride("fase1_pertoo");
        ride.movimentoZ = 150;
        Assert.Contains("spawn terreno2", Play("wait 0.02"));
        // The prefab is not in Engine.objects, so the last terreno2 there is the spawned copy,
        // expected at posGer's z of 600.
        Assert.Equal(600, Engine.objects.Last(o => o.name == "terreno2").transform.position.z);
        // Leaving the trigger and coming back makes Engine.Triggers send OnTriggerEnter again, so
        // the second pass checks that the spawner itself refuses a repeat.
        ride.movimentoZ = 100;
        Play("wait 0.1");
        ride.movimentoZ = 150;
        Assert.DoesNotContain("spawn terreno2", Play("wait 0.1"));
    }

    [Theory]
    [InlineData(10, "spawn terreno2")]
    [InlineData(21, "spawn terreno3")]
    [InlineData(22, "spawn terreno4")]
    public void J10_random_road_piece_follows_the_pick_and_its_trigger_goes_6_s_later(int pick, string spawned)
    {
        var ride = Ride("fase2_perto");
        // Set after five frames, once every Start has run.
        Find("geraCenarioFinal").GetComponent<geraCenarioFinal>().escolhaFase = pick;
        ride.movimentoZ = 450;
        // The spawn must be the first line printed in the frame the bike enters.
        Assert.Equal(spawned, Play("wait 0.02").First());
        // Counted from the entry frame, nothing is destroyed by 5.98 s and the trigger goes at
        // 6.00 s.
        Assert.DoesNotContain("destroy geraCenarioFinal", Play("wait 5.98"));
        Assert.Contains("destroy geraCenarioFinal", Play("wait 0.02"));
    }

    [Fact]
    public void J11_finish_line_switches_to_the_finish_camera_when_the_ride_arrives()
    {
        Assert.Contains("hide camera2", Play("load fase3_perto", "wait 0.1"));
        var log = Play("set acelerando true", "wait 40");
        // The four lines must come in this order, starting at the switch away from cameraC.
        Assert.Equal(new[] { "hide cameraC", "audio cameraC off", "show camera2", "sound fim" },
            log.SkipWhile(line => line != "hide cameraC").Take(4));
    }

    [Fact]
    public void Road_triggers_and_finish_line_ignore_anything_but_the_bike()
    {
        Ride("fase1_longe");
        // A collider with another tag, moved onto each trigger's z in turn.
        var stray = new GameObject("stray", "obs");
        stray.AddComponent<Collider>();
        foreach (var z in new[] { 150f, 450f, 900f })
        {
            stray.transform.position = new Vector3(0, 0, z);
            Assert.DoesNotContain(Play("wait 0.1"), line => line.StartsWith("spawn") || line == "sound fim");
        }
    }

    [Fact]
    public void J12_finish_screen_retry_reloads_the_stage_and_menu_asks_for_the_chooser()
    {
        // Set before the stage loads, bateu must read false once the race has started.
        PlayerPrefs.SetString("bateu", "true");
        Ride("fase2_perto").movimentoZ = 900;
        Assert.Equal("false", PlayerPrefs.GetString("bateu"));
        // fase is stored as the number 2 and view as the string perto.
        Play("set fase 2", "set view perto", "wait 0.1");
        Assert.Contains("scene escolha is not among these files", Play("click menu", "wait 0.9"));
        // The retry click frame plus 0.88 s print only the engine sound, and the stage load is
        // printed on the frame after.
        var log = Play("click retry", "wait 0.88");
        Assert.Equal(new[] { "sound motoSom" }, log.SkipLast(1));
        Assert.Contains("scene fase2_perto", Play("wait 0.02"));
    }

    [Theory]
    [InlineData(1, "perto", "scene fase1_pertoo")]
    [InlineData(4, "perto", null)]
    public void Retry_loads_the_stage_as_the_finish_screen_names_it(int stage, string view, string loaded)
    {
        Ride("fase3_longe").movimentoZ = 900;
        // Stage 4 has no builder, and null means no scene line at all in that second, neither a
        // load nor the not-found message.
        var log = Play($"set fase {stage}", $"set view {view}", "wait 0.1", "click retry", "wait 1");
        Assert.Contains("animation telaLoading", log);
        Assert.Equal(loaded, log.FirstOrDefault(line => line.StartsWith("scene")));
    }

    [Fact]
    public void Clicks_on_hidden_buttons_do_nothing()
    {
        // carparking sits inside the hidden panel, so the click finds nothing and presses a point
        // away from it.
        Assert.DoesNotContain(Play("load menu1", "click carparking"), line => line.StartsWith("url"));
        Ride("fase1_longe");
        // The retry button lies under camera2, which the race hides on load, as J11 shows.
        Assert.DoesNotContain(Play("click retry", "wait 1"),
            line => line.StartsWith("animation") || line.StartsWith("scene"));
    }
}
