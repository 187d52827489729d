/*
 * When enabled, types the first objective string into this object's Text one character at a time
 * and plays its AudioSource for each character. It shows PlayBtn once the whole string is typed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class LevelObjectiveDialogue : MonoBehaviour
{
    private Text objectiveText;
    private AudioSource audioSource;
    public GameObject PlayBtn;

    public string[] currentObjective;

    public LevelObjectiveDialogue()
    {
        currentObjective = new string[3]{
        "Escape this cell and release your friend and kill guards.","Get out of here and kill enemies and go to destination","Kill enemies and find Dr. Richard and kill him",
        };
    }

    public void PrintStoryDialogue()
    {
        objectiveText.text = string.Empty;
    }


  

    void OnEnable()
    {

        objectiveText = GetComponent<Text>();
        objectiveText.text = string.Empty;
        GetString(0, currentObjective);
        // Assigned after the coroutine starts, which is still in time because PrintText waits 0.05
        // s before its first Play call.
        audioSource = GetComponent<AudioSource>();
    }

    public void GetString(int strIndex, string[] toShowString)
    {
        StartCoroutine(PrintText(toShowString[strIndex], objectiveText));
    }
   

    IEnumerator PrintText(string str, Text targetText)
    {
        // At 0.05 s per character, a 50-character objective takes about 2.5 s. An empty string
        // skips the loop and shows PlayBtn at once.
        for (int i = 0; i < str.Length; i++)
        {
            yield return new WaitForSeconds(0.05f);
            targetText.text += str[i];
            audioSource.Play();
        }
        PlayBtn.SetActive(true);
    }
}
