/*
 * Tracks a creature's hit points and turns each hit into either a hurt reaction or a death. Damage
 * comes in through ApplyDamage. While hp stays above zero, setHurtState finds whichever species
 * component the object carries and sets its HURT state. Once hp reaches zero, Dead spawns a body
 * prefab, copies the live pose onto it, points the action camera at it and destroys the creature.
 * The three-argument ApplyDamage also awards score and a per-species tally through GameUI, and
 * waitForSet arms a countdown that Update uses to enter the hurt state about three seconds later.
 */
using UnityEngine;

public class Status : MonoBehaviour {
    public GameObject subModle;
    public GameObject[] deadbody;
    public AudioClip[] hitsound;
    public int hp = 200; //gamestart=200
    private Vector3 velositydamage;
    /// <summary>
    /// Seconds left before the delayed hurt fires; Update counts it down only while readySet is
    /// true and puts it back to 3 after firing.
    /// </summary>
    private float responseTime = 3.0f;
    private bool readySet = false;

    /// <summary>
    /// Dead assigns both of these before it calls CopyTransformsRecurse, which reads them to
    /// retarget the camera.
    /// </summary>
    private AS_ActionCamera actioncam;
    private AS_RagdollReplace ragdollReplace;

    public void ApplyDamage(int damage, Vector3 velosity) {
        // Hits are ignored once hp is at or below zero, so death and scoring happen only on the
        // hit that takes hp from positive to zero or below.
        if (hp <= 0) {
            return;
        }
        hp -= damage;
        velositydamage = velosity;
        if (hp <= 0) {
            // With int arguments Random.Range leaves out the upper bound, so the index falls in
            // 0..Length-1. Example: hp 200 hit for 250 leaves -50, and a random body is chosen.
            Dead(Random.Range(0, deadbody.Length));
        } else {
            // Hurt
            if (transform.GetComponent<ZebraEnemy>()) {
                // Zebras are switched to HURT here; every other species goes through setHurtState.
                transform.GetComponent<ZebraEnemy>().SetState((int)ZebraEnemy.STATE.HURT);
            } else {
                setHurtState();
            }
        }
    }

    /// <summary>
    /// The caller picks the body. If deadIndex is out of range, Dead spawns nothing and leaves the
    /// creature in place, yet the score below is still awarded.
    /// </summary>
    public void ApplyDamage(int damage, Vector3 velosity, int deadIndex) {
        if (hp <= 0) {
            return;
        }
        hp -= damage;
        velositydamage = velosity;
        if (hp <= 0) {
            Dead(deadIndex);

            // The first matching component wins. EnemyRun creatures are told apart by Myself.name,
            // and any name other than the four listed earns nothing.
            if (transform.GetComponent<GoatEnemy>()) {
                GameUI.Instance.SetScore(200);
                GameUI.Instance.SetGoat(1);
            } else if (transform.GetComponent<EnemyRun>()) {
                //using script call EnemyRun
                if (transform.GetComponent<EnemyRun>().Myself.name == "GOAT") {
                    GameUI.Instance.SetScore(200);
                    GameUI.Instance.SetGoat(1);
                } else if (transform.GetComponent<EnemyRun>().Myself.name == "RABBIT") {
                    GameUI.Instance.SetScore(300);
                    GameUI.Instance.SetRabbit(1);
                } else if (transform.GetComponent<EnemyRun>().Myself.name == "STAG") {
                    GameUI.Instance.SetScore(300);
                    GameUI.Instance.SetStag(1);
                } else if (transform.GetComponent<EnemyRun>().Myself.name == "BEAR") {
                    GameUI.Instance.SetScore(500);
                    GameUI.Instance.SetBear(1);
                }
            } else if (transform.GetComponent<RabbitEnemy>()) {
                GameUI.Instance.SetScore(300);
                GameUI.Instance.SetRabbit(1);
            } else if (transform.GetComponent<HippoEnemy>()) {
                GameUI.Instance.SetScore(400);
                GameUI.Instance.SetHippo(1);
            } else if (transform.GetComponent<RhinEnemy>()) {
                GameUI.Instance.SetScore(500);
                GameUI.Instance.SetRhin(1);
            } else if (transform.GetComponent<CrocoEnemy>()) {
                GameUI.Instance.SetScore(500);
                GameUI.Instance.SetCroco(1);
            } else if (transform.GetComponent<ZebraEnemy>()) {
                GameUI.Instance.SetScore(200);
                GameUI.Instance.SetZebra(1);
            } else if (transform.GetComponent<StagEnemy>()) {
                GameUI.Instance.SetScore(300);
                GameUI.Instance.SetStag(1);
            } else if (transform.GetComponent<ElephantEnemy>()) {
                GameUI.Instance.SetScore(400);
                GameUI.Instance.SetElephant(1);
            } else if (transform.GetComponent<BearEnemy>()) {
                GameUI.Instance.SetScore(500);
                GameUI.Instance.SetBear(1);
            } else if (transform.GetComponent<LionEnemy>()) {
                GameUI.Instance.SetScore(500);
                GameUI.Instance.SetLion(1);
            }
        } else {
            // Hurt
            setHurtState();
            // Only this overload tints subModle's material red on a non-lethal hit.
            subModle.renderer.material.color = Color.red;
        }
    }

    public void Dead(int index) {
        if (deadbody.Length > 0) {
            if (index >= 0 && index < deadbody.Length) {
                // The body is spawned with identity rotation; CopyTransformsRecurse then
                // overwrites its root and every same-named child.
                GameObject instanObj =
                    (GameObject)Instantiate(deadbody[index], transform.position, Quaternion.identity);
                Debug.Log(instanObj.name);
                ragdollReplace = instanObj.GetComponent<AS_RagdollReplace>();

                // The camera is optional; when none is in the scene, camera retargeting is
                // skipped.
                actioncam = (AS_ActionCamera)FindObjectOfType(typeof(AS_ActionCamera));
                if (actioncam) {
                    actioncam.ObjectLookAt = instanObj.gameObject;
                }

                CopyTransformsRecurse(transform, instanObj);
                // The spawned body lasts five seconds, and the live creature is removed.
                Destroy(instanObj, 5.0f);
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Walks the spawned hierarchy and uses Transform.Find to match each child by name against a
    /// direct child of src, copying world position and rotation. Children with no match keep the
    /// prefab pose, and their subtrees are not visited.
    /// </summary>
    public void CopyTransformsRecurse(Transform src, GameObject dst) {
        dst.transform.position = src.position;
        dst.transform.rotation = src.rotation;

        // This check runs at every recursion level. If the camera was tracking this creature's
        // root, it switches to the ragdoll's look-at object.
        if (actioncam != null && actioncam.ObjectLookAtRoot == gameObject && ragdollReplace != null) {
            actioncam.ObjectLookAt = ragdollReplace.LootAtObject.gameObject;
        }

        foreach (Transform child in dst.transform) {
            Transform curSrc = src.Find(child.name);
            if (curSrc) {
                CopyTransformsRecurse(curSrc, child.gameObject);
            }
        }
    }

    /// <summary>
    /// Predicts a kill without changing hp; head hits count five times. Example: hp 200, dmg 50
    /// gives 150 (false) for the body, or 200-250=-50 (true) for the head.
    /// </summary>
    public bool IsDead(int dmg, bool head) {
        int dead = 0;
        if (head == false)
            dead = hp - dmg;
        else
            dead = hp - (dmg * 5);

        if (dead <= 0) return true;
        return false;
    }

    public void waitForSet() {
        readySet = true;
    }

    public void setHurtState() {
        // The first species component found gets HURT; an object carrying none is left unchanged.
        if (transform.GetComponent<GoatEnemy>()) {
            transform.GetComponent<GoatEnemy>().SetState((int)GoatEnemy.STATE.HURT);
        } else if (transform.GetComponent<CrocoEnemy>()) {
            transform.GetComponent<CrocoEnemy>().SetState((int)CrocoEnemy.STATE.HURT);
        } else if (transform.GetComponent<RabbitEnemy>()) {
            transform.GetComponent<RabbitEnemy>().SetState((int)RabbitEnemy.STATE.HURT);
        } else if (transform.GetComponent<HippoEnemy>()) {
            transform.GetComponent<HippoEnemy>().SetState((int)HippoEnemy.STATE.HURT);
        } else if (transform.GetComponent<RhinEnemy>()) {
            transform.GetComponent<RhinEnemy>().SetState((int)RhinEnemy.STATE.HURT);
        } else if (transform.GetComponent<ZebraEnemy>()) {
            transform.GetComponent<ZebraEnemy>().SetState((int)ZebraEnemy.STATE.HURT);
        } else if (transform.GetComponent<LionEnemy>()) {
            transform.GetComponent<LionEnemy>().SetState((int)LionEnemy.STATE.HURT);
        } else if (transform.GetComponent<StagEnemy>()) {
            transform.GetComponent<StagEnemy>().SetState((int)StagEnemy.STATE.HURT);
        } else if (transform.GetComponent<ElephantEnemy>()) {
            transform.GetComponent<ElephantEnemy>().SetState((int)ElephantEnemy.STATE.HURT);
        } else if (transform.GetComponent<BearEnemy>()) {
            transform.GetComponent<BearEnemy>().SetState((int)BearEnemy.STATE.HURT);
        }
    }

    // Update is called once per frame
    void Update() {
        // The countdown runs on frame time, so at 60 frames per second it takes about 180 frames
        // before the hurt state is set.
        if (readySet) {
            if (responseTime > 0) {
                responseTime -= Time.deltaTime;
            } else {
                setHurtState();
                readySet = false;
                responseTime = 3.0f;
            }
        }
    }
}
