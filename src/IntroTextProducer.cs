/*
 * Types each message into the attached GUIText one character every letterPauseTime seconds, waits
 * messagePauseTimes[i] after message i, then clears the text and applies the next message's font
 * size; the last message stays shown.
 */
using UnityEngine;
using System.Collections;

public class IntroTextProducer : MonoBehaviour 
{

	public string[] messages; 
	public float[] messagePauseTimes;
	public int[] messageFontSize;
	public float letterPauseTime = 0.1f;
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(writeText());
	}
	
	// Update is called once per frame
	void Update () 
	{

	}


	IEnumerator writeText()
	{
		bool done = false;
		int currentPosition = 0;
		int currentMessage = 0;
		if(messages.Length >= 1)
		{
			while(!done)
			{
				if(currentPosition ==0)
				{
					guiText.text ="";
					guiText.fontSize = messageFontSize[currentMessage];
				}
				if(currentPosition < messages[currentMessage].Length)
				{
					guiText.text += messages[currentMessage][currentPosition++];
					yield return new WaitForSeconds(letterPauseTime);
				} else {
					if(++currentMessage >= messages.Length)
					{
						done = true;
					} else {
						// currentMessage was already advanced, so this pause belongs to the
						// finished message and the last message needs no pause entry.
						yield return new WaitForSeconds(messagePauseTimes[currentMessage-1]);
						currentPosition =0;
					}
				}
			}
		}
	}
}
