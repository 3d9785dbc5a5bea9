/*
 * Runs the player's death and revive flow. Start picks the animation and death sound by the saved
 * "sex" setting and records the spawn position as the checkpoint. A "killer", "enemy" or "fall"
 * trigger, or a call to Died or die, disables control, plays the death and shows the save prompt
 * after a delay. From that prompt, saveYes leads to reborn and saveNo leads to a scene reload or
 * the endless results screen. The done flag is shared by the trigger handler, Died and reborn, so
 * only one death runs until reborn clears it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class deathTrigger : MonoBehaviour
{
    public GameObject male;
    public GameObject female;
    private SidescrollControl controller;
    public Animation animator;
    private CharacterController character;
    public SmoothFollow2D camSmooth;
    public SmoothFollow2D camSmooth3rd;
    public GameObject blood;
    public GameObject gameUi;
    public GameObject saveUi;
    public GameObject timerUi;
    public GameObject killsUi;
    public GameObject starsUi;
    public GameObject endlessUi;
    /// <summary>
    /// True from the start of a guarded death sequence until reborn; it makes repeat trigger hits
    /// and Died calls do nothing.
    /// </summary>
    private bool done;
    public AudioSource sfxPlayerDie;
    public GameObject pauseButt;
    public startPlayer startPlayer;
    /// <summary>
    /// Respawn point used by reborn; Start sets it to the position the object starts at.
    /// </summary>
    public float checkX = 0;
    public float checkY = 0;
    public float checkZ = 0;
    public GameObject respawnEffect;

    public virtual void Start()
    {
        // Only the values 1 and 0 are handled; any other saved value keeps whatever animator and
        // sfxPlayerDie were assigned in the Inspector.
        if (PlayerPrefs.GetInt("sex") == 1)
        {
            animator = (Animation) male.GetComponent("Animation");
            sfxPlayerDie = (AudioSource) GameObject.Find("sfxDie").GetComponent(typeof (AudioSource));
        }
        else if (PlayerPrefs.GetInt("sex") == 0)
        {
            animator = (Animation) female.GetComponent("Animation");
            sfxPlayerDie = (AudioSource) GameObject.Find("sfxDieFe").GetComponent(typeof (AudioSource));
        }

        controller = (SidescrollControl) GetComponent("SidescrollControl");
        character = (CharacterController) GetComponent(typeof (CharacterController));
        checkX = transform.position.x;
        checkY = transform.position.y;
        checkZ = transform.position.z;
        // Tells the "+SFX" object to start its music by message, so nothing happens at compile
        // time if it lacks that method.
        GameObject.Find("+SFX").SendMessage("playNewMusic");
    }

    /// <summary>
    /// Same death sequence as the "enemy" branch, but it neither reads nor sets done.
    /// </summary>
    public virtual IEnumerator die()
    {
        sfxPlayerDie.Play();
        gameUi.SetActive(false);
        pauseButt.SetActive(false);
        controller.enabled = false;
        animator.CrossFade("die2", 0);
        var newBlood = (GameObject) Instantiate(blood, blood.transform.position, blood.transform.rotation);
        newBlood.SetActive(true);
        // Turning the collider solid and enabling gravity lets the body drop and rest on the
        // ground while the death plays.
        GetComponent<BoxCollider>().isTrigger = false;
        GetComponent<Rigidbody>().useGravity = true;
        yield return new WaitForSeconds(2);
        // After the two-second wait, time scale and gravity are set back to normal, keeping the
        // current z gravity, before the prompt opens.
        Time.timeScale = 1;
        Physics.gravity = new Vector3(0, -9.8f, Physics.gravity.z);
        saveUi.SetActive(true);
    }

    public virtual IEnumerator OnTriggerEnter(Collider enemy)
    {
        // The three tag branches each set done first, so at most one of them runs per death.
        if (enemy.tag == "killer" && !done)
        {
            sfxPlayerDie.Play();
            done = true;
            gameUi.SetActive(false);
            pauseButt.SetActive(false);
            controller.enabled = false;
            animator.CrossFade("die2", 0);
            var newBlood = (GameObject) Instantiate(blood, blood.transform.position, blood.transform.rotation);
            newBlood.SetActive(true);
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<BoxCollider>().isTrigger = false;
            yield return new WaitForSeconds(2);
            saveUi.SetActive(true);
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.8f, Physics.gravity.z);
        }

        // Same steps as the "killer" branch, with a log line and the prompt shown after the
        // resets.
        if (enemy.tag == "enemy" && !done)
        {
            Debug.Log("death");
            sfxPlayerDie.Play();
            done = true;
            gameUi.SetActive(false);
            pauseButt.SetActive(false);
            controller.enabled = false;
            animator.CrossFade("die2", 0);
            var newBlood = (GameObject) Instantiate(blood, blood.transform.position, blood.transform.rotation);
            newBlood.SetActive(true);
            GetComponent<BoxCollider>().isTrigger = false;
            GetComponent<Rigidbody>().useGravity = true;
            yield return new WaitForSeconds(2);
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.8f, Physics.gravity.z);
            saveUi.SetActive(true);
        }

        // A fall plays no death animation or blood. Vertical camera follow stops so the player
        // drops out of view, and control is cut only after half a second.
        if (enemy.tag == "fall" && !done)
        {
            sfxPlayerDie.Play();
            done = true;
            gameUi.SetActive(false);
            pauseButt.SetActive(false);
            camSmooth.yFollow = false;
            if (camSmooth3rd)
                camSmooth3rd.yFollow = false;
            yield return new WaitForSeconds(0.5f);
            controller.enabled = false;
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.8f, Physics.gravity.z);
            saveUi.SetActive(true);
        }
    }

    /// <summary>
    /// Public entry point for a death not caused by a trigger; the done guard makes it a no-op if a
    /// death is already under way.
    /// </summary>
    public virtual IEnumerator Died()
    {
        if (!done)
        {
            Debug.Log("deathDied");
            sfxPlayerDie.Play();
            done = true;
            gameUi.SetActive(false);
            pauseButt.SetActive(false);
            controller.enabled = false;
            animator.CrossFade("die2", 0);
            var newBlood = (GameObject) Instantiate(blood, blood.transform.position, blood.transform.rotation);
            newBlood.SetActive(true);
            GetComponent<BoxCollider>().isTrigger = false;
            GetComponent<Rigidbody>().useGravity = true;
            yield return new WaitForSeconds(2);
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.8f, Physics.gravity.z);
            saveUi.SetActive(true);
        }
    }

    public virtual void saveNo()
    {
        // Below level 12 the current scene reloads from the start. At level 12 or above the HUD
        // pieces are hidden and the endless results panel opens instead.
        if (PlayerPrefs.GetInt("currentLevel") < 12)
            Application.LoadLevel(Application.loadedLevel);
        else
        {
            saveUi.SetActive(false);
            timerUi.SetActive(false);
            killsUi.SetActive(false);
            starsUi.SetActive(false);
            endlessUi.SetActive(true);
        }
    }

    public virtual void saveYes()
    {
        // A revive needs at least 100 coins; with fewer the prompt simply stays open.
        if (PlayerPrefs.GetInt("coins") >= 100)
        {
            // The Canvas receives "getCoin" by message before the player is revived.
            GameObject.Find("Canvas").SendMessage("getCoin");
            reborn();
        }
        else Debug.Log("not enough stars");
    }

    /// <summary>
    /// Undoes every change made by a death: it returns to the checkpoint, restores control and UI,
    /// and resets physics and camera follow.
    /// </summary>
    public virtual void reborn()
    {
        if (GameObject.Find("GPG"))
            GameObject.Find("GPG").SendMessage("UnlockAchievement", "YOUR_ACHIEVEMENT_ID");
        saveUi.SetActive(false);
        transform.position = new Vector3(checkX, checkY, checkZ);
        GameObject eff = (GameObject) Instantiate(respawnEffect, respawnEffect.transform.position,
            respawnEffect.transform.rotation);
        eff.SetActive(true);
        animator.CrossFade("swordStance", 0);
        // Held move flags are cleared so input from before the death doesn't carry over into the
        // revived player.
        controller.moveL = false;
        controller.moveR = false;
        controller.enabled = true;
        gameUi.SetActive(true);
        pauseButt.SetActive(true);
        // Zero velocity, no gravity and a trigger collider put the body back into its normal
        // state, so only the controller moves it.
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<BoxCollider>().isTrigger = true;
        camSmooth.yFollow = true;
        if (camSmooth3rd)
            camSmooth3rd.yFollow = true;
        // Clearing done re-arms the trigger handler and Died for the next death.
        done = false;
        // On level 12 the controller's EndlessSetup coroutine runs again after the revive.
        if (PlayerPrefs.GetInt("currentLevel") == 12)
            StartCoroutine_Auto(controller.EndlessSetup());
    }
}
