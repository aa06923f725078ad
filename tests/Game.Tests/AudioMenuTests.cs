/*
 * Drives the audio manager and the menu manager in the simulated engine. NewAudioManager and
 * NewMenuManager build each component inactive, set its fields, activate it and step once, so
 * startup has run before any assertion. The audio test checks one-shot playback, routing to the
 * sound type's mixer group, volume as decibels, its persistence through player prefs into a
 * rebuilt manager, and behaviour without a mixer. The menu tests check the menu stack with its
 * time scales, the pause menu on lost focus, message box callbacks, and a hotkey button opening a
 * menu that scales in.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.Audio;
using WelbeVel.UI;
using Xunit;

public class AudioMenuTests
{
    static AudioManager NewAudioManager(AudioMixer mixer)
    {
        GameObject go = new GameObject("AudioManager");
        go.SetActive(false);
        AudioManager manager = go.AddComponent<AudioManager>();
        Engine.Set(manager, "MasterMixer", mixer);
        go.SetActive(true);
        // One step lets the manager's startup load its settings before it is returned.
        Engine.Step();
        return manager;
    }

    static MenuInfo Menu(string id, float timeScale, Transform parent)
    {
        GameObject go = new GameObject(id, typeof(RectTransform));
        go.transform.SetParent(parent);
        // Each menu gets a RectTransform under the given parent plus empty open, disable and
        // closed events.
        return new MenuInfo { Id = id, TimeScale = timeScale, MenuRect = (RectTransform)go.transform, MenuOpen = new UnityEvent(), MenuDisable = new UnityEvent(), MenuClosed = new UnityEvent() };
    }

    // A manager with a menu lacking its MenuRect, menus A (0.5) and B (0), a pause menu and a message box.
    static MenuManager NewMenuManager(out MessageMenu box)
    {
        GameObject root = new GameObject("Menus");
        root.SetActive(false);
        MenuInfo message = Menu("Message", 0f, root.transform);
        // The message box is a MessageMenu on the Message menu's own object; its confirm and
        // cancel buttons are set by field name.
        box = message.MenuRect.gameObject.AddComponent<MessageMenu>();
        box.Text = new GameObject("Text").AddComponent<Text>();
        foreach (string button in new[] { "ConfirmButton", "CancelButton" })
        {
            GameObject go = new GameObject(button);
            go.transform.SetParent(message.MenuRect);
            Engine.Set(box, button, go.AddComponent<Button>());
        }
        MenuManager manager = root.AddComponent<MenuManager>();
        manager.Menus = new[] { new MenuInfo { Id = "Empty" }, Menu("A", 0.5f, root.transform), Menu("B", 0f, root.transform), Menu("Pause", 0f, root.transform), message };
        manager.OutOfFocusMenu = "Pause";
        // An empty startup menu leaves nothing open after start, as the tests check before opening
        // anything.
        manager.StartupMenu = string.Empty;
        root.SetActive(true);
        Engine.Step();
        return manager;
    }

    [Fact]
    public void EffectPlaysThroughItsTypeGroupAtTheSetVolumeWhichSurvivesAReload()
    {
        TestGame.Clean();
        AudioClip click = new AudioClip();
        AudioInfo info = ScriptableObject.CreateInstance<AudioInfo>();
        // A single FX sound with id click, registered below as the WelbeVel/Audio resource.
        info.soundTypeList[(int)SoundType.FX].AudioSettings = new[] { new SoundIdSettings { id = "click", AudioClip = click } };
        Engine.RegisterResource("WelbeVel/Audio", info);
        // A master mixer with Music, FX and UI groups under it.
        AudioMixer mixer = AudioMixer.Create("Master", "Master/Music", "Master/FX", "Master/UI");
        AudioManager manager = NewAudioManager(mixer);

        manager.SetVolume(SoundType.FX, 0.5f);
        manager.PlayOneShot("click", SoundType.FX);

        AudioSource fx = manager.GetAudioSource(SoundType.FX);
        Assert.Same(click, fx.lastOneShot);
        Assert.Equal("FX", fx.outputAudioMixerGroup.name);
        Assert.True(mixer.GetFloat("FX", out float db));
        // A volume of 0.5 shows up as -40 dB on the mixer's FX parameter.
        Assert.Equal(-40f, db);

        // The old manager is destroyed and stepped away before a new one on a fresh mixer reads
        // the saved volumes; Music, never set, reads 1.
        Object.Destroy(manager.gameObject);
        Engine.Step();
        AudioMixer reloaded = AudioMixer.Create("Master", "Master/Music", "Master/FX", "Master/UI");
        manager = NewAudioManager(reloaded);
        Assert.Equal(0.5f, manager.GetVolume(SoundType.FX));
        Assert.Equal(1f, manager.GetVolume(SoundType.Music));
        Assert.True(reloaded.GetFloat("FX", out db));
        Assert.Equal(-40f, db);

        // Without a mixer the sound still plays, unrouted, and no volume is stored.
        Object.Destroy(manager.gameObject);
        Engine.Step();
        manager = NewAudioManager(null);
        manager.SetVolume(SoundType.FX, 0.1f);
        manager.PlayOneShot("click", SoundType.FX);
        Assert.Same(click, manager.GetAudioSource(SoundType.FX).lastOneShot);
        Assert.Null(manager.GetAudioSource(SoundType.FX).outputAudioMixerGroup);
        // With no mixer, the stored prefs still hold the earlier master volume of 1 and the FX
        // value of 0.5, not the 0.1 set here.
        Assert.Equal(1f, PlayerPrefs.GetFloat("MasterVolumes", 0f));
        Assert.Contains("0.5", PlayerPrefs.GetString("AudioVolumes", ""));

        // Music stopped and asked for again plays again.
        manager.PlayMusic(click);
        manager.StopMusic();
        manager.PlayMusic(click);
        Assert.True(manager.GetAudioSource(SoundType.Music).isPlaying);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ClosingTheTopMenuReturnsToTheFirstWithItsTimeScale()
    {
        TestGame.Clean();
        MenuManager manager = NewMenuManager(out MessageMenu box);
        GameObject a = manager.Menus[1].MenuRect.gameObject, b = manager.Menus[2].MenuRect.gameObject;
        Assert.False(a.activeSelf);

        manager.OpenMenu("A");
        // Opened with the flag set, B becomes current, A is deactivated and time scale takes B's
        // value of 0.
        manager.OpenMenu("B", true);
        Assert.Equal("B", manager.currentMenu.Id);
        Assert.False(a.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // Closing B returns to A, reactivates it, hides B and restores A's time scale of 0.5.
        manager.CloseCurrentMenu();
        Assert.Equal("A", manager.currentMenu.Id);
        Assert.True(a.activeSelf);
        Assert.False(b.activeSelf);
        Assert.Equal(0.5f, Time.timeScale);

        // Closing the last menu leaves none open and time scale back at 1.
        manager.CloseCurrentMenu();
        Assert.Null(manager.currentMenu);
        Assert.Equal(1f, Time.timeScale);

        // Losing focus shows the pause menu.
        Engine.Broadcast("OnApplicationFocus", false);
        Assert.Equal("Pause", manager.currentMenu.Id);
        Assert.True(manager.Menus[3].MenuRect.gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void MessageBoxButtonRunsItsOwnCallbackOnceAndNoneOfAnEarlierBox()
    {
        TestGame.Clean();
        MenuManager manager = NewMenuManager(out MessageMenu box);
        int confirm1 = 0, cancel1 = 0, confirm2 = 0, cancel2 = 0;

        // MessageBox returns the menu's MessageMenu and opens the Message menu; the second click
        // on confirm must not run the callback again.
        Assert.Same(box, manager.MessageBox("first", "", MessageType.Standard, () => confirm1++, () => cancel1++));
        Assert.Equal("Message", manager.currentMenu.Id);
        Pointer.Click(box.ConfirmButton.gameObject);
        Pointer.Click(box.ConfirmButton.gameObject);
        Assert.Equal(1, confirm1);

        // The second box reuses the same buttons. Its cancel runs only cancel2, the confirm after
        // it runs nothing, and no callback of the first box fires.
        manager.MessageBox("second", "", MessageType.Standard, () => confirm2++, () => cancel2++);
        Assert.Equal("second", box.Message);
        Pointer.Click(box.CancelButton.gameObject);
        Pointer.Click(box.ConfirmButton.gameObject);
        Assert.Equal((1, 0, 0, 1), (confirm1, cancel1, confirm2, cancel2));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void MenuButtonHotkeyOpensItsMenuWhichScalesIn()
    {
        TestGame.Clean();
        MenuManager manager = NewMenuManager(out MessageMenu box);
        Transform a = manager.Menus[1].MenuRect;
        // A's scale starts at zero, and the MenuEffectBase for A drives it back to 1.
        a.localScale = Vector3.zero;
        a.gameObject.AddComponent<MenuEffectBase>().Menu = "A";
        GameObject go = new GameObject("Button");
        MenuButton button = go.AddComponent<MenuButton>();
        button.MenuId = "A";
        button.hotkey = KeyCode.Escape;

        // A step with no key pressed opens nothing.
        Engine.Step();
        Assert.Null(manager.currentMenu);

        Input.SetKeyDown(KeyCode.Escape);
        Engine.Step();
        Assert.Equal("A", manager.currentMenu.Id);
        Assert.True(a.gameObject.activeSelf);

        // Time scale is 0, yet the scale still reaches 1 within 70 steps, so the effect keeps
        // running while scaled time stands still.
        Time.timeScale = 0f;
        Engine.Steps(70);
        Assert.Equal(1f, a.localScale.x, 3);
        Assert.Empty(Engine.Exceptions);
    }
}
