/*
 * Drives the player vehicle through its wheel colliders while the game is in the action phase.
 * Each frame, Update derives engine RPM from the front wheels and lets ShiftGears pick a ratio. It
 * then applies forward or reverse torque chosen by GameManager.currentGear, swaps the looped
 * engine sounds, and steers from the accumulated wheel input. PressBrake and FullStop latch
 * brakesApplied, which keeps the rear brakes on until ReleaseBrake clears all four wheels. Speed
 * in km/h is saved to PlayerPrefs every frame, in any state.
 */
using UnityEngine;
using System.Collections;
using ICode.Systems.Timer;
using UnityEngine.UI;

public class AntiRollBar : MonoBehaviour
{

    
}
     
public class PlayerVehicle : MonoBehaviour
{
    private const float LOOP_SOUND_TIME = 2.7f;
    private const float DEFAULT_BRAKE_TORQUE = 0f;
    public WheelCollider FrontLeftWheel, FrontRightWheel, BackLeftWheel, BackRightWheel;
    public Transform wheelFLTrans, wheelFRTrans;
    public GameObject trailHolderRight;
    /// <summary>
    /// Indexed by CurrentGear, so it needs at least one entry. A zero entry would make the torque
    /// division in Update infinite.
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear;
    private float EngineRPM;
    private float EngineTorque = 600.0f;
    public float MaxEngineRPM = 3000.0f, MinEngineRPM = 1000.0f;
    private float MaxWheelRPM = 500f, MinWheelRPMForSound = 5f;
    /// <summary>
    /// Together with STEER_ADJUSTMENT_FACTOR, this caps the wheel steer angle at 350 × 0.08 = 28
    /// degrees either way.
    /// </summary>
    private const float MAX_STEER_ANG = 350f;
    private const float STEER_ADJUSTMENT_FACTOR = 0.08f;
    public AudioClip runningSound;
    private bool playingSound;
    private float soundTimer;
    private AudioSource audioSource;
    private bool startSoundPlayed;
    private bool engineStarted;
    private int soundGear;
    private bool brakesApplied;
    Text removeadd;
    Text RateText;
    double playerSpeed;



    void Start()
    {
        string adsPopUpText = PlayerPrefs.GetString(SharedPreferences.AdsPopUpText);
		string rateUsText = PlayerPrefs.GetString(SharedPreferences.SBR_text);


        // These lookups throw if Canvas, ReamoveAdd/Text or rate_Us/GetText is missing.
        removeadd = GameObject.Find("Canvas").gameObject.transform.Find("ReamoveAdd").transform.Find("Text").gameObject.GetComponent<Text>();
        removeadd.text = adsPopUpText;

        RateText = GameObject.Find("Canvas").gameObject.transform.Find("rate_Us").transform.Find("GetText").gameObject.GetComponent<Text>();
        RateText.text = rateUsText;

        SetVehicleTextures();
        // The centre of mass is lowered 2 units along local Y so the body is less prone to tipping
        // in turns.
        GetComponent<Rigidbody>().centerOfMass += new Vector3(0, -2, 0);
        FrontLeftWheel.brakeTorque = 0;
        FrontRightWheel.brakeTorque = 0;
        soundTimer = LOOP_SOUND_TIME;
        playingSound = false;
        brakesApplied = false;

    }

   

    /// <summary>
    /// Only looks up the van's child meshes and changes nothing. It throws if Food_VAn or any of
    /// the Box children is missing.
    /// </summary>
    void SetVehicleTextures()
    {
        GameObject rootObject = transform.FindChild("Food_VAn").gameObject;
        GameObject vehicleFront = rootObject.transform.FindChild("Box001").gameObject;
        GameObject vehicleBack = rootObject.transform.FindChild("Box005").gameObject;
        GameObject vehicleBackStrip = rootObject.transform.FindChild("Box006").gameObject;
        GameObject vehicleFrontStrip = rootObject.transform.FindChild("Box007").gameObject;
        GameObject shadeStrip = rootObject.transform.FindChild("Box021").gameObject;
    }

    void Update()
    {
        
        if (Singleton<GameManager>.Instance.stateManager.GetCurrentState() == Singleton<GameManager>.Instance.gameStates.actionPhase)
        {
            // The engine-start sound plays once, on the first action-phase frame.
            if (startSoundPlayed == false)
            {
                if (engineStarted == false)
                {
                    SoundManager.Instance.PlaySound("sfx_engineStart", this.gameObject);
                    engineStarted = true;
                }
                startSoundPlayed = true;
            }

            // Example: front wheels at 300 and 340 rpm with a ratio of 10 give an engine RPM of
            // 3200.
            EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2f) * GearRatio[CurrentGear];
            ShiftGears();
            soundTimer += Time.deltaTime;

            if (Singleton<GameManager>.Instance.accelerating)
            {
                if (FrontLeftWheel.rpm > 20)
                {
                    // The trail effect starts once the front-left wheel passes 20 rpm. It restarts
                    // whenever it is no longer playing.
                    if (EffectManager.IsEffectPlaying(Singleton<GameManager>.Instance.prefabs.fxTrail, trailHolderRight) == false)
                    {
                        EffectManager.PlayEffect(Singleton<GameManager>.Instance.prefabs.fxTrail, trailHolderRight, 0f, false);
                    }
                }

                // GameManager.currentGear chooses the direction (0 is forward, anything else is
                // reverse). This component's CurrentGear only picks the ratio.
                if (Singleton<GameManager>.Instance.currentGear == 0)
                {
                    // soundGear remembers which loop is playing. After a direction change, the old
                    // loop is stopped on one frame and the new one starts on the next.
                    if (!playingSound)
                    {
                        SoundManager.Instance.PlayLoopedSound("sfx_running", Singleton<GameManager>.Instance.soundVolume);
                        playingSound = true;
                        soundGear = 0;
                    }
                    else
                    {
                        if (soundGear == 1)
                        {
                            SoundManager.Instance.StopLoopedSound();
                            playingSound = false;
                        }
                    }
                    // Torque is 600 divided by the current ratio, for example 600 / 10 = 60.
                    // Reverse applies the same amount negated.
                    FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear];
                    FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear];
                }
                else
                {
                    if (!playingSound)
                    {
                        if (engineStarted == false)
                        {
                            SoundManager.Instance.PlaySound("sfx_engineStart", this.gameObject);
                            engineStarted = true;
                        }
                        SoundManager.Instance.PlayLoopedSound("sfx_reverse", Singleton<GameManager>.Instance.soundVolume);
                        playingSound = true;
                        soundGear = 1;
                    }
                    else
                    {
                        if (soundGear == 0)
                        {
                            SoundManager.Instance.StopLoopedSound();
                            playingSound = false;
                        }
                    }
                    FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*-1f;
                    FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear])*-1f;

                }

            }
            else
            {
                // While coasting, the loop stops only when front-left rpm is strictly between -5
                // and 5 and not exactly 0.
                if (((FrontLeftWheel.rpm > 0f) && (FrontLeftWheel.rpm < MinWheelRPMForSound)) ||
                    ((FrontLeftWheel.rpm < 0.0f) && (FrontLeftWheel.rpm > -MinWheelRPMForSound)))
                {
                    SoundManager.Instance.StopLoopedSound();
                    playingSound = false;
                }

            }

            
            //Steering.
            float sign = Mathf.Sign(Singleton<GameManager>.Instance.acumWheelRotation);
            float abs = Mathf.Abs(Singleton<GameManager>.Instance.acumWheelRotation);
            float clampedRotation = sign * Mathf.Clamp(abs, 0, MAX_STEER_ANG);


            //These lattter conditions determine if the vehicle is traveling forward or backward.
            if (FrontLeftWheel.rpm>=0f)
            {
                // At rpm ≥ 0, the front wheels steer against the input sign. Rolling backward
                // steers the rear wheels with the input sign instead. Example: input 500 clamps to
                // 350 and gives a front angle of -28.
                FrontLeftWheel.steerAngle = -1 * (STEER_ADJUSTMENT_FACTOR * clampedRotation);
                FrontRightWheel.steerAngle = -1 * (STEER_ADJUSTMENT_FACTOR * clampedRotation);
                BackLeftWheel.steerAngle = 0f;
                BackRightWheel.steerAngle = 0f;
            }
            else
            {
                FrontLeftWheel.steerAngle = 0f;
                FrontRightWheel.steerAngle = 0f;
                BackLeftWheel.steerAngle = (STEER_ADJUSTMENT_FACTOR * clampedRotation);
                BackRightWheel.steerAngle = (STEER_ADJUSTMENT_FACTOR * clampedRotation);
            }

            // The brake latch overrides the torque set above on every frame until ReleaseBrake is
            // called.
            if (brakesApplied)
            {
                FrontLeftWheel.motorTorque = 0;
                FrontRightWheel.motorTorque = 0;
                BackLeftWheel.brakeTorque = 1000;
                BackRightWheel.brakeTorque = 1000;
            }
        }

        // Converts m/s to km/h, for example 10 m/s gives 36, truncated to an int before saving.
        playerSpeed = gameObject.GetComponent<Rigidbody>().velocity.magnitude * 3.6;
        PlayerPrefs.SetInt("playerSpeed", (int)playerSpeed);
        }

    /// <summary>
    /// Shifts up when engine RPM reaches MaxEngineRPM, picking the lowest-index ratio that keeps
    /// front-left rpm × ratio below the maximum. Shifts down at or below MinEngineRPM, picking the
    /// highest-index ratio that keeps it above the minimum. If no ratio fits, the gear stays.
    /// </summary>
    void ShiftGears()
    {
        int AppropriateGear = CurrentGear;

        if (EngineRPM >= MaxEngineRPM)
        {
            AppropriateGear = CurrentGear;
            // Example with ratios {10, 6, 4} at 320 rpm: 3200 fails and 1920 passes, so gear 1 is
            // chosen.
            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    AppropriateGear = i;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }

        if (EngineRPM <= MinEngineRPM)
        {
            AppropriateGear = CurrentGear;
            // With the same ratios at 90 rpm: 360, 540 and 900 are all at or below 1000, so the
            // gear stays.
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM)
                {
                    AppropriateGear = j;
                    break;
                }
            }
            CurrentGear = AppropriateGear;
        }
    }

    public void PressBrake()
    {
        SoundManager.Instance.StopLoopedSound();
        playingSound = false;
        FullStop();
    }

    /// <summary>
    /// Latches the brakes and resets CurrentGear to 0. It also removes the first ParticleSystem
    /// component found under trailHolderRight.
    /// </summary>
    public void FullStop()
    {
        brakesApplied = true;
        Debug.Log("~~~~~~~~~~~~~~~brakesApplied: " + brakesApplied + "~~~~~~~~~~~~~~~~~~~~~~~~");
        CurrentGear = 0;
        //Destroy trail;
        if (trailHolderRight.gameObject.GetComponentInChildren<ParticleSystem>() != null)
        {
            GameObject.Destroy(trailHolderRight.gameObject.GetComponentInChildren<ParticleSystem>());

        }
    }

    /// <summary>
    /// Clears the latch and zeroes brake torque on all four wheels. Motor torque comes back on the
    /// next accelerating frame.
    /// </summary>
    public void ReleaseBrake()
    {
        brakesApplied = false;
        Debug.Log("~~~~~~~~~~~~~~~brakesApplied: " + brakesApplied + "~~~~~~~~~~~~~~~~~~~~~~~~");

        FrontLeftWheel.brakeTorque = 0;
        FrontRightWheel.brakeTorque = 0;
        BackLeftWheel.brakeTorque = 0;
        BackRightWheel.brakeTorque = 0;
    }

    public float GetRPM()
    {
        return EngineRPM;
    }

    /// <summary>
    /// Lowers the volume by 0.05 per frame until it is 0.1 or less, then restores the starting
    /// volume and stops. From 1.0 this takes about 18 frames.
    /// </summary>
    IEnumerator StopSoundCoroutine()
    {
        float volumeStart = audioSource.volume;
        do
        {
            audioSource.volume -= 0.05f;
            yield return null;
        } while (audioSource.volume > 0.1f);
        audioSource.volume = volumeStart;
        audioSource.Stop();
    }

    /// <summary>
    /// Stops at once, without fading, and only when an audio source exists and NGUI's sound volume
    /// is above 0.
    /// </summary>
    public void StopSound()
    {
        if (audioSource != null && NGUITools.soundVolume > 0f)
        {
            audioSource.Stop();
        }

    }
}
