/*
 * Types messages from allMessages into a UI Text one character at a time. Start picks the message
 * at currentMsg and starts typing after start_After seconds. CallAgain clears the text and types
 * the next message.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class DescriptionTextType : MonoBehaviour {

	public string message;
	public string []allMessages;
	public int currentMsg;
	public string textAdded;
	public Text AllTextRefugee;
	public GameObject TypingSoundGO;

	public float letterPause;

	public float stopTimerTyperMsgEnd=2f;

	public GameObject[] descSounds;
	public float[] descStopTimer;

	public GameObject BGMusicGO;
	public float start_After;
	// Use this for initialization
	void Start () {
		message = allMessages [currentMsg];
		Invoke ("StartTyping", start_After);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void StartTyping()
	{
		StartCoroutine (TypeText ());
	}

	IEnumerator TypeText()
	{
		// Appends one character per step and then waits letterPause seconds. A message of 10
		// characters therefore takes about 10 × letterPause seconds. Text already in textAdded
		// stays in front.
		foreach (char letter in message.ToCharArray())
		{
			textAdded+= letter;
			AllTextRefugee.text = textAdded;
			yield return new WaitForSeconds (letterPause);
		}

	}
	void CallAgain()
	{
		textAdded = string.Empty;
		// The index after the increment must be below allMessages.Length, or the array access
		// throws.
		currentMsg++;
		message = allMessages [currentMsg];
		StartCoroutine (TypeText ());
	}
}
