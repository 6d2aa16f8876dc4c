/*
 * Singleton MonoBehaviour that owns the game's AudioSources and a name-to-clip table filled by
 * add. Awake reuses or creates a music source and adds one source for login sounds and one for a
 * looping game sound. It also adds five sources for one-shot effects and keeps the object alive
 * across scene loads. One-shot sounds rotate through the five sources so several can overlap, and
 * positional calls play only when CameraFollow reports the point on screen. GameData.MusicPlay and
 * GameData.SoundPlay gate playback; when one is off, the call stops the matching sources instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager:MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it stays null until this component has woken.
	/// </summary>
	public static AudioManager instance;
	private AudioSource m_audioGameMusic;
    private AudioSource m_audioLoginSound;
	private AudioSource m_audioSoundLoop;
	private List<AudioSource> m_audioSources = new List<AudioSource>();
	/// <summary>
	/// Index of the next pool source; playSound wraps it to 0 once it reaches the pool size.
	/// </summary>
	private int m_currentSoundAudioSource;
	/// <summary>
	/// Clips by name. add throws on a duplicate name because Dictionary.Add does, and the play
	/// methods ignore unknown names.
	/// </summary>
	private Dictionary<string, AudioClip> m_audioDic = new Dictionary<string, AudioClip>();
	public AudioClip speedUpAudio;

	void Awake()
	{
		instance = this;

		this.m_audioGameMusic = base.gameObject.GetComponent<AudioSource> ();
		// loop is set only on a newly created source; a source already on the GameObject keeps its
		// own loop setting.
		if (this.m_audioGameMusic == null) {
			this.m_audioGameMusic = base.gameObject.AddComponent<AudioSource> ();
			this.m_audioGameMusic.loop = true;
		}
		this.m_audioGameMusic.playOnAwake = false;

		this.m_audioLoginSound = base.gameObject.AddComponent<AudioSource> ();
		this.m_audioLoginSound.playOnAwake = false;
		this.m_audioSoundLoop = base.gameObject.AddComponent<AudioSource> ();
		this.m_audioSoundLoop.playOnAwake = false;

		// Starting a sixth effect while all five are playing reuses the source started earliest,
		// because sources are taken in order.
		for (int i = 0; i < 5; i++) {
			AudioSource audioSource = base.gameObject.AddComponent<AudioSource> ();
			this.m_audioSources.Add (audioSource);
		}

		DontDestroyOnLoad (this.gameObject);
	}

	void Start()
	{
		// Registers the inspector clip under the name TankData uses for its speed-up loop.
		add ("speedUp.wav", speedUpAudio);
	}
	public void playBackgroundMusic(string soundName)
	{
		if (!GameData.MusicPlay) {
			this.m_audioGameMusic.Stop ();
			return;
		}
		if (this.m_audioDic.ContainsKey (soundName)) {
			this.m_audioGameMusic.clip = this.m_audioDic [soundName];
			this.m_audioGameMusic.Play ();
		}
	}
	public void stopBackgroundMusic()
	{
		this.m_audioGameMusic.Stop ();
	}
    /// <summary>
    /// Unlike the other play methods, this is not gated by GameData settings.
    /// </summary>
    public void playLoginSound(string soundName)
    {
        if (this.m_audioDic.ContainsKey(soundName))
        {
            this.m_audioLoginSound.clip = this.m_audioDic[soundName];
            this.m_audioLoginSound.Play();
        }
    }
	public void playGameSoundLoop(string soundName, Vector3 pos, bool loop)
	{
		if (!GameData.SoundPlay) {
			this.m_audioSoundLoop.Stop ();
			return;
		}
		// Returns while the loop is playing, so calling this every frame keeps one clip going
		// without restarting it. A different name is ignored until stopGameSoundLoop runs.
		if (this.m_audioSoundLoop.isPlaying) {
			return;
		}
		// Needs CameraFollow.instance to exist; the sound is skipped when pos is off screen.
		if (CameraFollow.instance.IsInScreen (pos) && this.m_audioDic.ContainsKey (soundName)) {
			this.m_audioSoundLoop.loop = loop;
			this.m_audioSoundLoop.clip = this.m_audioDic [soundName];
			this.m_audioSoundLoop.Play ();
		}
	}
	public void playSound(string soundName)
	{
		if (!GameData.SoundPlay) {
			this.stopPlaySound ();
			return;
		}
		// Wraps before use: with five sources, index 5 goes back to 0.
		if (this.m_currentSoundAudioSource >= this.m_audioSources.Count) {
			this.m_currentSoundAudioSource = 0;
		}
		// The Unity object check skips a destroyed source. The index advances only when a sound
		// actually starts, so an unknown name leaves it unchanged.
		if (this.m_audioDic.ContainsKey (soundName) && this.m_audioSources[this.m_currentSoundAudioSource]) {
			this.m_audioSources [this.m_currentSoundAudioSource].clip = this.m_audioDic [soundName];
			this.m_audioSources [this.m_currentSoundAudioSource].Play ();
			this.m_currentSoundAudioSource++;
		}
	}
	public void playSound(string soundName, Vector3 pos)
	{
		if (!GameData.SoundPlay) {
			this.stopPlaySound ();
			return;
		}
		if (this.m_currentSoundAudioSource >= this.m_audioSources.Count) {
			this.m_currentSoundAudioSource = 0;
		}
		if (CameraFollow.instance.IsInScreen (pos) && this.m_audioDic.ContainsKey (soundName) && this.m_audioSources[this.m_currentSoundAudioSource]) {
			this.m_audioSources [this.m_currentSoundAudioSource].clip = this.m_audioDic [soundName];
			this.m_audioSources [this.m_currentSoundAudioSource].Play ();
			this.m_currentSoundAudioSource++;
		}
	}
	private void stopPlaySound()
	{
		for (int i = 0; i < this.m_audioSources.Count; i++) {
			this.m_audioSources [i].Stop ();
		}
	}
	private void stopMusic()
	{
		if (this.m_audioGameMusic.isPlaying) {
			this.m_audioGameMusic.Stop ();
		}
	}
	public void stopGameSoundLoop()
	{
		if (this.m_audioSoundLoop.isPlaying) {
			this.m_audioSoundLoop.Stop ();
		}
	}
	public void stopSoundOutGame()
	{
		this.stopMusic ();
		this.stopPlaySound ();
		this.stopGameSoundLoop ();
	}
    public void stopLoginSoundbyName( string soundName)
    {
        // Stops only when the playing clip is the one registered under soundName, so a different
        // login sound is left running.
        if (this.m_audioLoginSound.isPlaying &&this.m_audioDic.ContainsKey(soundName) &&  this.m_audioLoginSound.clip == this.m_audioDic[soundName])
        {
            this.m_audioLoginSound.Stop();
        }
    }
	public void add( string soundName, AudioClip clip)
	{
		this.m_audioDic.Add (soundName, clip);
	}
}
