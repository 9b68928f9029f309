/*
 * Reacts to the player touching start and finish markers, with the outcome chosen by the current
 * level number from Preferences. Each accepted contact removes the marker and its minimap item,
 * freezes the player's Rigidbody by making it kinematic, and starts a timed coroutine.
 * LateContinue fades the screen, releases the player and then either completes level 2 or sets up
 * the next destination and reopens the isFirst latch. LateLevelComplete fades out and reports
 * completion to GameLogic. Progress is shared with other code through GameManager's objectiveCount
 * and its walking and message flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerTask : MonoBehaviour
{
    #region Varibales

    /// <summary>
    /// Latch used by levels 4 to 6 so that only one marker contact is accepted at a time; only
    /// LateContinue clears it, so once the level-complete path runs it stays set.
    /// </summary>
    bool isFirst;
    #endregion




    /// <summary>
    /// Level numbers outside 1 to 6 match no case, so contacts are ignored there.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        switch (Preferences.Instance.Level)
        {
            case 1:
                // On level 1 the finish marker is ignored until the tutorial is complete; the
                // marker stays in place and can be touched again later.
                if (col.tag == "Finish" && GameManager.Instance.isToturialComplete)
                {
                    Fader.Instance.FadeIn(1);
                    // Unity destroys objects at the end of the frame, so the GetComponent call on
                    // the next line still finds the minimap component on the collider.
                    Destroy(col.gameObject);
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    // Freezing the body stops physics from moving the player while the fade runs;
                    // only LateContinue sets it back to non-kinematic.
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    StartCoroutine(LateLevelComplete());
                }
                break;

            case 2:
                if (col.tag == "Finish")
                {
                    // Level 2 goes through LateContinue, which then starts LateLevelComplete
                    // itself, so one finish contact ends the level after about four seconds.
                    GameManager.Instance.isWalkingStart = true;
                    Destroy(col.gameObject);
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    StartCoroutine(LateContinue());
                }
                break;

            case 3:
                if (col.tag == "Finish")
                {
                    Fader.Instance.FadeIn(1);
                    Destroy(col.gameObject);
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    StartCoroutine(LateLevelComplete());
                }
                break;

            case 4:
                // On level 4 the marker's name picks the branch, and startCount records which
                // start point was taken, 1 or 2; a start contact adds to the objective count but
                // never ends the level.
                if (col.tag == "Start" && col.name == "StartPointOne" && isFirst == false)
                {
                    isFirst = true;
                    Destroy(col.gameObject);
                    print("o inn k");
                    GameManager.Instance.objectiveCount++;
                    GameManager.Instance.startCount = 1;
                    GameManager.Instance.isWalkingStart = true;
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    StartCoroutine(LateContinue());
                }
                else if (col.tag == "Start" && col.name == "StartPointTwo" && isFirst == false)
                {
                    isFirst = true;
                    Destroy(col.gameObject);
                    print("o inn k");
                    GameManager.Instance.objectiveCount++;
                    GameManager.Instance.startCount = 2;
                    GameManager.Instance.isWalkingStart = true;
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    StartCoroutine(LateContinue());
                }

                else if (col.tag == "Finish" && col.name == "FinishPointOne" && isFirst == false)
                {
                    isFirst = true;
                    Destroy(col.gameObject);
                    print("o inn k");
                    GameManager.Instance.objectiveCount += 1;
                    GameManager.Instance.isWalkingStart = false;
                    Fader.Instance.FadeIn(1);
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    // Start and finish contacts each add one, so from a count of 0 the sequence
                    // start, finish, start, finish gives 1, 2, 3, 4 and the second finish
                    // completes the level; the first finish only continues.
                    if (GameManager.Instance.objectiveCount == 4)
                    {
                        StartCoroutine(LateLevelComplete());
                    }
                    else
                    {
                        StartCoroutine(LateContinue());
                    }
                }
                else if (col.tag == "Finish" && col.name == "FinishPointTwo" && isFirst == false)
                {
                    isFirst = true;
                    Destroy(col.gameObject);
                    print("o inn k");
                    GameManager.Instance.objectiveCount += 1;
                    GameManager.Instance.isWalkingStart = false;
                    Fader.Instance.FadeIn(1);
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    if (GameManager.Instance.objectiveCount == 4)
                    {
                        StartCoroutine(LateLevelComplete());
                    }
                    else
                    {
                        StartCoroutine(LateContinue());
                    }
                }
                break;

            case 5:
                // On level 5 any Start or Finish tag counts regardless of name, and isChecked is
                // raised on either.
                if (col.tag == "Start" && isFirst == false)
                {
                    isFirst = true;
                    GameManager.Instance.isChecked = true;
                    GameManager.Instance.objectiveCount++;
                    Destroy(col.gameObject);
                    GameManager.Instance.isWalkingStart = true;
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    StartCoroutine(LateContinue());
                }
                else if (col.tag == "Finish" && isFirst == false)
                {
                    isFirst = true;
                    GameManager.Instance.isChecked = true;
                    GameManager.Instance.objectiveCount++;
                    Destroy(col.gameObject);
                    GameManager.Instance.isWalkingStart = true;
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    // Three start and finish pairs from a count of 0 reach 6; any earlier finish
                    // only continues to the next destination.
                    if (GameManager.Instance.objectiveCount == 6)
                    {
                        StartCoroutine(LateLevelComplete());
                    }
                    else
                    {
                        StartCoroutine(LateContinue());
                    }
                }
                break;

            case 6:
                if (col.tag == "Start" && isFirst == false)
                {
                    print("okk");
                    Destroy(col.gameObject);
                    isFirst = true;
                    GameManager.Instance.isChecked = true;
                    GameManager.Instance.objectiveCount++;
                    GameManager.Instance.isWalkingStart = true;
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    StartCoroutine(LateContinue());
                }
                else if (col.tag == "Finish" && isFirst == false)
                {
                    print("okk");
                    Destroy(col.gameObject);
                    isFirst = true;
                    GameManager.Instance.isChecked = true;
                    GameManager.Instance.objectiveCount++;
                    GameManager.Instance.isWalkingStart = true;
                    col.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                    gameObject.GetComponent<Rigidbody>().isKinematic = true;
                    // Level 6 needs four pairs from a count of 0 before the finish completes the
                    // level.
                    if (GameManager.Instance.objectiveCount == 8)
                    {
                        StartCoroutine(LateLevelComplete());
                    }
                    else
                    {
                        StartCoroutine(LateContinue());
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Logs the shared walking flag every frame.
    /// </summary>
    private void Update()
    {
        Debug.Log("Objectrives: " + GameManager.Instance.isWalkingStart);
    }
    IEnumerator LateGameOver()
    {
        yield return new WaitForSeconds(1);
        Fader.Instance.FadeOut(1);
        if (GameManager.Instance.isGameOver == false)
        {
            FindObjectOfType<GameLogic>().OnGameOver();

        }
    }

    /// <summary>
    /// The one-second wait lets the fade-in started by the trigger play first; the isLevelComplete
    /// check keeps a second call from reporting completion again.
    /// </summary>
    IEnumerator LateLevelComplete()
    {
       
        yield return new WaitForSeconds(1);
        Fader.Instance.FadeOut(1);
        if (GameManager.Instance.isLevelComplete == false)
        {
            FindObjectOfType<GameLogic>().OnLevelComplete();
        }
    }

    /// <summary>
    /// Timeline: after one second the screen fades in, holds for two seconds and fades out, and
    /// then the player is released, three seconds after the contact.
    /// </summary>
    IEnumerator LateContinue()
    {

        yield return new WaitForSeconds(1);
        Fader.Instance.FadeIn(1);
        yield return new WaitForSeconds(2);
        Fader.Instance.FadeOut(1);
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        // On level 2 this chains into completion, which waits one more second before fading out
        // again.
        if (Preferences.Instance.Level == 2)
        {
            StartCoroutine(LateLevelComplete());
        }
        else
        {
            // Shows the prompt for the next marker, and clearing isFirst lets the next start or
            // finish contact be accepted.
            GameManager.Instance.isGeneral = true;
            GameManager.Instance.GeneralText = "Now Reach At Next Destination.";
            isFirst = false;
        }
    }
}
