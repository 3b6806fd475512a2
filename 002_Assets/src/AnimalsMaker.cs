/*
 * Spawns animal prefabs onto parallel tracks during play, with two modes chosen by
 * Define.gameType. In Story mode Update paces spawns with delayTimer and calls AddAnimalRand,
 * which draws from animalList by stage time and per-type limits. In Challenge mode
 * ChallengeAnimalAdd asks Define.challengeManager for the animal, its extra speed and the next
 * delay. Both search the tracks from a random start for one that allows the type, matches flying
 * to track height and has room near the spawn end, then instantiate through MakeAnimal or
 * ChallengeMakeAnimal. The component's last animation state acts as the stage clock, and
 * MakeDelay, the AddEvent methods and AddItem handle pauses, fixed-track spawns and items.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class AnimalInfo {
    /// <summary>
    /// Prefab to instantiate; its type indexes Define.animalCount and its isFry flag decides which
    /// tracks accept it.
    /// </summary>
    public Animal animal;
    /// <summary>
    /// Earliest Define.stageTimer at which AddAnimalRand may pick this entry.
    /// </summary>
    public float appearStartTime;
    /// <summary>
    /// Last stageTimer at which the entry may be picked; any value below 0.1 means no end, so 0
    /// keeps it available for the rest of the stage.
    /// </summary>
    public float appearEndTime;
    /// <summary>
    /// The entry is skipped while Define.animalCount for its type is at or above this, so 0 never
    /// spawns it.
    /// </summary>
    public int appearMaxNum;
}

[System.Serializable]
public class TrackInfo {
    /// <summary>
    /// Animals currently on the track, whose positions the spawn checks read; it is not serialized,
    /// so it starts empty at runtime.
    /// </summary>
    [System.NonSerialized] public List<Animal> animals = new List<Animal>();
    /// <summary>
    /// Animal types that the random and challenge spawners never place on this track.
    /// </summary>
    public List<AnimalType> stopAnimals = new List<AnimalType>();
    /// <summary>
    /// Offset along trackCrossDir from the spawn line, used to place both the gizmo and spawned
    /// animals.
    /// </summary>
    public float pos;
    /// <summary>
    /// Vertical offset of the track; 1.0 or more marks an air track that accepts only flying
    /// animals, below 1.0 a ground track for the others.
    /// </summary>
    public float height;
}
 
public class AnimalsMaker : MonoBehaviour {
    public List<AnimalInfo> animalList = new List<AnimalInfo>();
    public List<TrackInfo> trackList = new List<TrackInfo>();
    /// <summary>
    /// Half the track length: animals spawn at x = -trackWidth (plus challengeDistace in Challenge
    /// mode), so the default 10 puts the spawn line at x -10.
    /// </summary>
    [System.NonSerialized] public float trackWidth = 10;
    /// <summary>
    /// Once delayAnimationTimer reaches this value, Update stops random spawning and holds
    /// delayTimer at 1.
    /// </summary>
    [System.NonSerialized] public float emptyMakeTime = 10;
    /// <summary>
    /// Base interval between Story spawns; each successful spawn waits this plus up to one random
    /// second.
    /// </summary>
    public float delayAnimationTimer;
    /// <summary>
    /// Copied into Define.wind every frame.
    /// </summary>
    public float wind;
    /// <summary>
    /// Countdown to the next spawn attempt in either mode; a value at or below zero triggers an
    /// attempt.
    /// </summary>
    public float delayTimer;
    private Vector3 trackStartPos;
    private Vector3 trackEndPos;
    private Vector3 trackCrossDir;
    /// <summary>
    /// Last state of the legacy animation component found in Awake; its time and length serve as
    /// the stage clock.
    /// </summary>
    private AnimationState makeCountAnimation;
    /// <summary>
    /// Set by MakeDelay; while true no random spawn happens, and the stage is frozen as long as
    /// animals are alive.
    /// </summary>
    private bool makeDelayOn = false;
    private float makeDelayTimer;

    /// <summary>
    /// Editor drawing of the tracks at their Challenge-mode x span: one red reference line, then
    /// each track in cyan if it is an air track or white if it is a ground track.
    /// </summary>
    void OnDrawGizmos() {
        Gizmos.color = Color.red;
        Vector3 trackStart = Vector3.right * trackWidth;
        Vector3 trackEnd = Vector3.right * -trackWidth;
        Vector3 trackCross = Define.groundRotation * -Vector3.up;
        trackStart.x += Define.challengeDistace;
        trackEnd.x += Define.challengeDistace;
        Gizmos.DrawLine(trackStart, trackStart + Define.groundRotation * -new Vector3(1,1,0) * 50.0f);
        foreach (TrackInfo trackInfo in trackList) {
            if(trackInfo.height >= 1.0f){
                Gizmos.color = new Color(0,0.8f,1.0f);
                Gizmos.DrawLine(trackStart + trackCross * trackInfo.pos + Vector3.up * (trackInfo.height), trackEnd + trackCross * trackInfo.pos + Vector3.up * trackInfo.height);
            }else{
                Gizmos.color = Color.white;
                Gizmos.DrawLine(trackStart + trackCross * trackInfo.pos + Vector3.up * (trackInfo.height), trackEnd + trackCross * trackInfo.pos + Vector3.up * trackInfo.height);
            }
        }
    }

    // Use this for initialization
    void Awake() {
        // Publishes this instance through Define.animalMaker.
        Define.animalMaker = this;
        // Keeps the last state enumerated; the component needs at least one animation state, since
        // makeCountAnimation is dereferenced right after.
        foreach(AnimationState a in animation) {
            makeCountAnimation = a;
        }
        Define.stageTimeLength = makeCountAnimation.length;
        // Resets the per-type counts that AddAnimalRand compares with appearMaxNum; only the first
        // 30 type slots are cleared.
        for(int i=0; i<30; i++) {
            Define.animalCount[i] = 0;
        }
    }

    void Start() {
        // Story-mode spawn line at x -trackWidth with no challenge offset; Challenge mode
        // recomputes it every frame in Update.
        trackStartPos = Vector3.right * -trackWidth;
        trackEndPos = Vector3.right * trackWidth;
        // Direction in which TrackInfo.pos spreads the tracks: the ground's downward axis rotated
        // by Define.groundRotation.
        trackCrossDir = Define.groundRotation * -Vector3.up;
    }
	
	// Update is called once per frame
	void Update () {

        // Exposes the clock's current time each frame, even while paused.
        Define.animalMakerTimer = makeCountAnimation.time;
        Define.wind = wind;

        if(Define.gameType == GameType.Challenge) {
            // Challenge mode rebuilds the spawn line each frame because challengeDistace can
            // change, then returns before any of the Story pacing below, so only Story mode
            // reaches it.
            trackStartPos = Vector3.right * -trackWidth;
            trackEndPos = Vector3.right * trackWidth;
            trackStartPos.x += Define.challengeDistace;
            trackEndPos.x += Define.challengeDistace;
            if(Define.stageStage != StageState.ePlay) {
                return;
            }
            ChallengeAnimalAdd();
            return;
        }


        if (Define.gameType != GameType.Story && Define.gameType != GameType.Challenge) {
            return;
        }
        // While not playing or paused, the clock animation's speed is set to 0 so it stops
        // advancing, and stage speed is reset to normal.
        if(Define.stageStage != StageState.ePlay || Define.timeStop || Define.gameStop) {
            Define.stageSpeed = 1.0f;
            makeCountAnimation.speed = 0;
            return;
        }

        Define.stageSpeed = 1;

        // Fast-forward: in Story mode with under 5 seconds left and no live animals, the stage
        // runs at 5x; e.g. length 60 and stageTimer 56 leaves 4, which is under 5.
        if(Define.stageManager.gameType == GameType.Story && Define.stageTimeLength - Define.stageTimer < 5 && Define.animalCount_live <= 0) {
            Define.stageSpeed = 5;
        }

        // An active MakeDelay freezes the stage while animals are still alive, overriding the
        // fast-forward.
        if(makeDelayOn && Define.animalCount_live > 0) {
            Define.stageSpeed = 0;
        }

        
        // The clock animation follows stageSpeed, so it stops at 0 and runs at 5x during
        // fast-forward.
        makeCountAnimation.speed = Define.stageSpeed;

        delayTimer -= Define.deltaTime;
        // Random spawning is switched off while delayAnimationTimer is at least emptyMakeTime.
        if(delayAnimationTimer >= emptyMakeTime) {
            delayTimer = 1;
        }else if(delayTimer <= 0 && !makeDelayOn) {
            // Next attempt comes after delayAnimationTimer plus 0 to 1 second, and a failed
            // attempt retries sooner; e.g. delayAnimationTimer 2 gives 2 to 3 seconds after a
            // success but 0.6 to 1.6 after a failure.
            delayTimer = delayAnimationTimer + Random.value;
            if(!AddAnimalRand()) {
                delayTimer = delayAnimationTimer * 0.3f + Random.value;
            }
        }

        if(makeDelayOn) {
            // 生きている動物の足止め
            if(Define.animalCount_live <= 0) {
                // The delay counts down only once every animal is gone, scaled by stageSpeed like
                // the clock.
                makeDelayTimer -= Define.stageSpeed * Define.deltaTime;
            }
            // Holding delayTimer at 0 makes the first spawn happen on the frame after the delay
            // ends.
            delayTimer = 0;
            if(makeDelayTimer <= 0) {
                makeDelayOn = false;
            }
        }
	}


    /// <summary>
    /// Challenge spawning: while the scroll boost runs, the timer is pinned at 0 so a spawn is
    /// attempted as soon as the boost ends.
    /// </summary>
    private void ChallengeAnimalAdd() {
        if (Define.challengeManager.scrolling_Boost) {
            delayTimer = 0;
            return;
        }
        delayTimer -= Define.deltaTime;
        // When a spawn is due, an event animal takes priority; if MakeEventAnimal returns true the
        // timer stays below zero, so the next frame asks again before any random animal.
        if (delayTimer < 0
            && Define.challengeManager.MakeEventAnimal()
        ) {
            return;
        }
        if (delayTimer < 0) {
            // The delay restarts even if no animal or track is found below, so a failed attempt
            // costs a full interval.
            delayTimer = Define.challengeManager.GetDelayTime();

            float in_AddSpeed = 0;
            // in_AddSpeed receives the extra speed for this animal, which ChallengeMakeAnimal
            // applies.
            Animal animal = Define.challengeManager.GetRandAnimal(out in_AddSpeed);
            if (animal == null) {
                return;
            }
            bool check = false;
            // Tracks are tried from a random index, wrapping once around the list, so each track
            // is checked at most once; after a break, trackIndex is the chosen track.
            int trackIndex = Random.Range(0, trackList.Count);
            for (int i = 0; i < trackList.Count; i++) {

                bool stopFlag = false;
                // A track is rejected if any of its stopAnimals equals the animal's type.
                if (trackList[trackIndex].stopAnimals != null && trackList[trackIndex].stopAnimals.Count > 0) {
                    for (int j = 0; j < trackList[trackIndex].stopAnimals.Count; j++) {
                        if (trackList[trackIndex].stopAnimals[j] == animal.type) {
                            stopFlag = true;
                        }
                    }
                }
                if (!stopFlag) {

                    if (trackList[trackIndex].animals.Count > 0) {
                        bool check2 = false;
                        bool check3 = false;
                        // On a busy track, check2 marks a rejection, and check3 marks that flying
                        // and height match but spacing still needs checking.
                        if (trackList[trackIndex].height >= 1.0f) {
                            if (animal.isFry == true) {
                                check3 = true;
                            } else {
                                check2 = true;
                            }
                        } else {
                            if (animal.isFry == false) {
                                check3 = true;
                            } else {
                                check2 = true;
                            }
                        }
                        if (check3) {
                            foreach (Animal at in trackList[trackIndex].animals) {
                                // Gap between an existing animal and the spawn line after
                                // subtracting both collision widths; e.g. with spawn x -10 and
                                // widths 1 and 1.5, an animal at x -8 gives -0.5 and blocks the
                                // track, while one at x -7 gives 0.5 and does not.
                                float distance = at.m_Transform.position.x - trackStartPos.x - (animal.collisionWidth + at.collisionWidth);
                                if (distance <= 0) {
                                    check2 = true;
                                    break;
                                }
                            }
                        }
                        if (check2 == false) {
                            check = true;
                        }
                    } else {//animal 生成OK
                        // An empty track only requires flying animals on air tracks (height 1 or
                        // more) and ground animals on the others.
                        if (trackList[trackIndex].height >= 1.0f) {
                            if (animal.isFry == true) {
                                check = true;
                            }
                        } else {
                            if (animal.isFry == false) {
                                check = true;
                            }
                        }
                    }
                }

                if (check == true) {
                    break;
                }
                trackIndex++;
                if (trackIndex >= trackList.Count) {
                    trackIndex = 0;
                }
            }
            // If no track fits, the animal is dropped for this interval.
            if (check) {
                ChallengeMakeAnimal(trackIndex, animal, in_AddSpeed);
            }
        }
    }
    /// <summary>
    /// Story spawn attempt: picks an animalList entry and then a track with the same rotating
    /// search and rules as ChallengeAnimalAdd, spawns it and returns true, or returns false if
    /// either search fails, including when a list is empty.
    /// </summary>
    private bool AddAnimalRand() {
        bool check = false;
        int animalIndex = Random.Range(0, animalList.Count);
        for(int i=0; i<animalList.Count; i++) {
            // An entry is eligible when its end time is unset (below 0.1) or not yet passed, its
            // start time has passed, and fewer than appearMaxNum of its type are counted; e.g.
            // start 5, end 0, max 2 is eligible from stageTimer 5 while under two exist.
            if(animalList[animalIndex].appearEndTime < 0.1f || animalList[animalIndex].appearEndTime >= Define.stageTimer) {
                if (animalList[animalIndex].appearStartTime <= Define.stageTimer
                    && Define.animalCount[(int)animalList[animalIndex].animal.type] < animalList[animalIndex].appearMaxNum) {
                    check = true;
                    break;
                }
            }
            animalIndex++;
            if(animalIndex >= animalList.Count) {
                animalIndex = 0;
            }
        }
        bool check2 = false;
        int trackIndex = Random.Range(0, trackList.Count);
        // The track search runs only if an entry was found, applying its rules to the chosen
        // entry's prefab.
        if (check) {
            for (int i = 0; i < trackList.Count; i++) {
                
                bool stopFlag =false;
                if (trackList[trackIndex].stopAnimals != null && trackList[trackIndex].stopAnimals.Count > 0) {
                    for (int j = 0; j < trackList[trackIndex].stopAnimals.Count; j++) {
                        if (trackList[trackIndex].stopAnimals[j] == animalList[animalIndex].animal.type) {
                            stopFlag = true;
                        }
                    }
                }
                if (!stopFlag) {

                if (trackList[trackIndex].animals.Count > 0) {
                    bool check2_2 = false;
                    bool check2_3 = false;
                        if (trackList[trackIndex].height >= 1.0f) {
                            if (animalList[animalIndex].animal.isFry == true) {
                                check2_3 = true;
                            } else {
                                check2_2 = true;
                            }
                        } else {
                            if (animalList[animalIndex].animal.isFry == false) {
                                check2_3 = true;
                            } else {
                                check2_2 = true;
                            }
                        }
                        if (check2_3) {
                            foreach (Animal at in trackList[trackIndex].animals) {
                                float distance = at.m_Transform.position.x - trackStartPos.x - (animalList[animalIndex].animal.collisionWidth + at.collisionWidth);
                                if (distance <= 0) {
                                    check2_2 = true;
                                    break;
                                }
                            }
                        }
                    if (check2_2 == false) {
                        check2 = true;
                    }
                }else{//animal 生成OK
                        if (trackList[trackIndex].height >= 1.0f) {
                            if (animalList[animalIndex].animal.isFry == true) {
                                check2 = true;
                            }
                        } else {
                            if (animalList[animalIndex].animal.isFry == false) {
                                check2 = true;
                            }
                        }
                    }
                }

                if(check2 == true) {
                    break;
                }
                trackIndex++;
                if(trackIndex >= trackList.Count) {
                    trackIndex = 0;
                }
            }
        }

        if (check && check2) {
            MakeAnimal(trackIndex, animalIndex);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The spawn position is the track's point on the spawn line, lifted by its height plus 0.01;
    /// flying animals use the bird appear offset and rotation.
    /// </summary>
    public void ChallengeMakeAnimal(int in_Track, Animal in_Animal, float in_AddSpeed) {
        Vector3 srcPos = trackStartPos + trackCrossDir * trackList[in_Track].pos + Vector3.up * (trackList[in_Track].height + 0.01f);
        Animal newA;
        if (in_Animal.isFry) {
            newA = Instantiate(in_Animal, srcPos + Define.animalBirdAppearPos, Define.animalBirdAppearRot) as Animal;
        } else {
            newA = Instantiate(in_Animal, srcPos + Define.animalAppearPos, Define.animalAppearRot) as Animal;
        }
        newA.myTrack = trackList[in_Track];
        newA.beginPos = srcPos;
        // Challenge animals begin 0.5 further along x than the spawn point and get in_AddSpeed
        // added to their speed, with speedMotion set to 1 + in_AddSpeed, e.g. 1.2 for 0.2.
        newA.beginPos.x += 0.5f;
        newA.speed += in_AddSpeed;
        newA.speedMotion = 1 + in_AddSpeed;
    }
    /// <summary>
    /// Same placement as ChallengeMakeAnimal for an animalList entry, with no x shift and no speed
    /// change.
    /// </summary>
    private void MakeAnimal(int in_Track, int in_Animal) {
        Vector3 srcPos = trackStartPos + trackCrossDir * trackList[in_Track].pos + Vector3.up * (trackList[in_Track].height + 0.01f);
        Animal newA;
        if (animalList[in_Animal].animal.isFry){
            newA = Instantiate(animalList[in_Animal].animal, srcPos + Define.animalBirdAppearPos, Define.animalBirdAppearRot) as Animal;
        }else{
            newA = Instantiate(animalList[in_Animal].animal, srcPos + Define.animalAppearPos, Define.animalAppearRot) as Animal;
        }
        newA.myTrack = trackList[in_Track];
        newA.beginPos = srcPos;
    }
    /// <summary>
    /// Spawns the first animalList entry of in_Type on track 0, skipping the stopAnimals, height
    /// and spacing checks, and does nothing if the track or type is missing; AddEvent_2 to
    /// AddEvent_10 do the same for tracks 1 to 9.
    /// </summary>
    void AddEvent_1(AnimalType in_Type) {
        int trackIndex = 0;
        if(trackList.Count > trackIndex) {
            for(int i = 0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    void AddEvent_2(AnimalType in_Type) {
        int trackIndex = 1;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    void AddEvent_3(AnimalType in_Type) {
        int trackIndex = 2;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    void AddEvent_4(AnimalType in_Type) {
        int trackIndex = 3;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
	void AddEvent_5(AnimalType in_Type) {
        int trackIndex = 4;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    void AddEvent_6(AnimalType in_Type) {
        int trackIndex = 5;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    void AddEvent_7(AnimalType in_Type) {
        int trackIndex = 6;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    void AddEvent_8(AnimalType in_Type) {
        int trackIndex = 7;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    void AddEvent_9(AnimalType in_Type) {
        int trackIndex = 8;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    void AddEvent_10(AnimalType in_Type) {
        int trackIndex = 9;
        if(trackList.Count > trackIndex) {
            for(int i=0; i<animalList.Count; i++) {
                if(animalList[i].animal.type == in_Type) {
                    MakeAnimal(trackIndex, i);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Forwards to Define.itemMaker.
    /// </summary>
    void AddItem(ItemType in_Type) {
        Define.itemMaker.AddItem(in_Type);
    }
    /// <summary>
    /// Starts a spawn pause of in_timer seconds of stage time, which Update counts down only once
    /// no animals are alive.
    /// </summary>
    void MakeDelay(float in_timer) {
        makeDelayOn = true;
        makeDelayTimer = in_timer;
    }
}
