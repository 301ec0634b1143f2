/*
 * Plays one looping playlist across scenes from a single persistent AudioSource. Each clip
 * schedules NextSong for the moment it ends. On each scene load the clip restarts only if it
 * changed, and the matching playlist sprite is shown in gameplay scenes. The music is muted in
 * scene 6 and otherwise follows MainmenuManager.musicOn.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class BgMusicController : MonoBehaviour
{
	/// <summary>
	/// Static so the current track index outlives this object and is shared by every instance.
	/// </summary>
	public static int audioStaticIndex;
	public AudioClip[] audioClip;
	public Sprite[] playList;
	private GameObject playlistObj;
	public int audioIndex;
	private AudioSource curruntAudio;

	public void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
		if (UnityEngine.Object.FindObjectsOfType(base.GetType()).Length > 1)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public void OnLevelWasLoaded()
	{
        int currentLevel = SceneManager.GetActiveScene().buildIndex;

		// Menu and special scenes (0, 1, 4, 6, 7, 8) and challenge mode leave the running track
		// and the playlist image alone.
		if (currentLevel != 0 && currentLevel != 1 && currentLevel != 4 && MainmenuManager.gameMode != GameMode.challenges && currentLevel != 7 && currentLevel != 8  && currentLevel != 6)
		{
			// Guards the index against running past the end of audioClip before it is used.
			if (audioStaticIndex >= this.audioClip.Length)
			{
				audioStaticIndex = 0;
			}
			this.curruntAudio = base.GetComponent<AudioSource>();
			// The same clip keeps playing uninterrupted when the player moves between scenes; only
			// a different clip restarts playback.
			if (this.curruntAudio.clip.name != this.audioClip[audioStaticIndex].name)
			{
				// Clears the pending NextSong so that two timers never advance the playlist.
				base.CancelInvoke();
				this.curruntAudio.clip = this.audioClip[audioStaticIndex];
				this.curruntAudio.Play();
				base.Invoke("NextSong", this.curruntAudio.clip.length);
				if (GameObject.Find("PlayList").transform.GetChild(0).gameObject != null)
				{
					this.playlistObj = GameObject.Find("PlayList").transform.GetChild(0).gameObject;
					this.playlistObj.SetActive(true);
					this.playlistObj.GetComponent<Image>().sprite = this.playList[audioStaticIndex];
				}
			}
		}
		// Scene 6 is always silent, whatever the music setting.
		if (currentLevel == 6)
		{
			this.curruntAudio = base.GetComponent<AudioSource>();
			this.curruntAudio.mute = true;
		}
		else
		{
			this.curruntAudio = base.GetComponent<AudioSource>();
			this.curruntAudio.mute = !MainmenuManager.musicOn;
		}
	}

	public void NextSong()
	{
        int currentLevel = SceneManager.GetActiveScene().buildIndex;
		// Drops any other pending NextSong call before a new one is scheduled.
		base.CancelInvoke();
		print("invok");
		audioStaticIndex++;
		// Wraps around; with 3 clips the index goes from 2 to 3 and back to 0.
		if (audioStaticIndex >= this.audioClip.Length)
		{
			 audioStaticIndex = 0;
		}
		this.curruntAudio = base.GetComponent<AudioSource>();
		this.curruntAudio.clip = this.audioClip[audioStaticIndex];
		this.curruntAudio.Play();
		// Chains itself, so the playlist advances one clip at a time for as long as this object
		// lives.
		base.Invoke("NextSong", this.curruntAudio.clip.length);
		if (currentLevel != 0 && currentLevel != 1 && currentLevel != 4 && MainmenuManager.gameMode != GameMode.challenges && currentLevel != 7 && currentLevel != 8 && currentLevel != 6 && GameObject.Find("PlayList").transform.GetChild(0).gameObject != null)
		{
			this.playlistObj = GameObject.Find("PlayList").transform.GetChild(0).gameObject;
			this.playlistObj.SetActive(true);
			this.playlistObj.GetComponent<Image>().sprite = this.playList[audioStaticIndex];
		}
	}
}
