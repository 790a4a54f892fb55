/*
 * Runs a pooled particle effect from one prefab. Start creates totalParticles instances parked at
 * a far-off limbo position. Emit revives a random batch of dead ones at random spawn points.
 * Update moves the live ones by a shared velocity, a per-particle random velocity, and a force
 * that grows with age. Particles older than their random lifetime go back to limbo for reuse.
 * SetEmit pauses or resumes the timed emission without affecting particles already alive.
 */
using UnityEngine;

public class ForestParticles : MonoBehaviour {
    public GameObject prefParticle;

    public int minEmitParticles;
    public int maxEmitParticles;
    public int totalParticles;

    public float minLifetime;
    public float maxLifetime;
    public float timeToEmit;

    public Transform[] positionsToEmit;
    public Vector3 rndPositionToEmit;
    public Vector3 worldVelocity;

    
    public Vector3 localVelocity;
    public Vector3 force;
    public Vector3 minRndVelocity;
    public Vector3 maxRndVelocity;
    public Vector3 rndRotation;
    public bool useLocalVelocity;
    Vector3 lastParentPosition;

    Transform myTransform;
    float timeSinceLastEmit;
    ForestParticle[] instParticles;
    float timePassed;

    /// <summary>
    /// Static, so every emitter parks its dead particles at the same far-away point.
    /// </summary>
    public static Vector3 limboPosition = new Vector3(500, 500, 500);

    bool emit = true;

    /// <summary>
    /// This is a struct, so fields must be changed through the array element, as in
    /// instParticles[i].field. Changes made to a local copy are lost.
    /// </summary>
    struct ForestParticle {
        public Transform partTransform;
        public Vector3 rndVelocity;
        public Vector3 rndRotation;
        public float lifeTime;
        public float currentLifeTime;
        public bool isDead;
        
        public void Revive() {
            currentLifeTime = 0;
            isDead = false;
        }

        public void Kill() {
            partTransform.position = limboPosition;
            isDead = true;
        }
    }
    
    public void SetEmit(bool emit) {
        this.emit = emit;

        if(!emit) {
            // Presetting the timer to timeToEmit means the first frame after emission resumes
            // pushes it past the threshold, so a burst fires at once.
            timeSinceLastEmit = timeToEmit;
        }
    }

    void Start() {
        myTransform = transform;

        instParticles = new ForestParticle[totalParticles];
        //Create instance parents
        Transform particleParent = new GameObject("ForestParticles").transform;

        for(int i = 0; i < totalParticles; i++) {   
            GameObject instPart = (GameObject)GameObject.Instantiate(prefParticle, limboPosition, Quaternion.identity);
            instPart.transform.parent = particleParent;
            
            // With local velocity the particles are parented to this object instead of the shared
            // parent, so they move along with it.
            if(useLocalVelocity) {
                instPart.transform.parent = myTransform;
            }

            ForestParticle p = new ForestParticle();
            p.partTransform = instPart.transform;
            p.isDead = true;

            instParticles[i] = p;
        }
    } 

	void Update () {
        if(emit) {
            timeSinceLastEmit += Time.deltaTime;

            // The comparison is strict. With timeToEmit 0.5, a burst fires on the first frame
            // after more than half a second has built up.
            if(timeSinceLastEmit > timeToEmit) {
                Emit();
                timeSinceLastEmit = 0;
            }
        }


        //Don't animate all frames for optimize
        timePassed += Time.deltaTime;
        // Steps are batched until at least 0.01 s has built up. The whole batched time is then
        // used as the step length.
        if(timePassed < 0.01) { return; } 

        AnimateParticles();

        timePassed = 0;
    }

    void AnimateParticles() {
        for(int i = 0; i < totalParticles; i++) {
            if(!instParticles[i].isDead) {
                Vector3 velocity = worldVelocity;
                velocity += instParticles[i].rndVelocity;
                // Force scales with age. Example: a force of (0,-2,0) on a particle aged 0.5 s
                // adds (0,-1,0) to its velocity.
                velocity += force * instParticles[i].currentLifeTime;
                instParticles[i].partTransform.Rotate(instParticles[i].rndRotation * timePassed);
                instParticles[i].partTransform.position += velocity * timePassed;

                //Kill Particle
                instParticles[i].currentLifeTime += timePassed;
                // Age is checked after moving, so a particle takes its final step before being
                // parked.
                if(instParticles[i].currentLifeTime > instParticles[i].lifeTime) {
                    instParticles[i].Kill();
                }
            }
        }
    }

    public void Emit() {
        // The integer form of Random.Range excludes the maximum. The loop below stops only once
        // emited exceeds count, so it revives up to count + 1 dead particles, or fewer if the pool
        // runs out.
        int count = Random.Range(minEmitParticles, maxEmitParticles);
        int emited = 0;
        
        for(int i = 0; i < totalParticles; i++) {
            if(emited > count) { break; }

            if(instParticles[i].isDead) {
                //Random Direction
                instParticles[i].rndVelocity.x = Random.Range(minRndVelocity.x, maxRndVelocity.x);
                instParticles[i].rndVelocity.y = Random.Range(minRndVelocity.y, maxRndVelocity.y);
                instParticles[i].rndVelocity.z = Random.Range(minRndVelocity.z, maxRndVelocity.z);

                //Random Rotation
                instParticles[i].rndRotation.x = Random.Range(-rndRotation.x, rndRotation.x);
                instParticles[i].rndRotation.y = Random.Range(-rndRotation.y, rndRotation.y);
                instParticles[i].rndRotation.z = Random.Range(-rndRotation.z, rndRotation.z);


                //Random LifeTime
                instParticles[i].lifeTime = Random.Range(minLifetime, maxLifetime);

                // positionsToEmit needs at least one entry. The exclusive upper bound lets any
                // index be picked.
                int rndIndex = Random.Range(0, positionsToEmit.Length);
                Vector3 rndPosition = new Vector3(
                    Random.Range(-rndPositionToEmit.x, rndPositionToEmit.x),
                    Random.Range(-rndPositionToEmit.y, rndPositionToEmit.y),
                    Random.Range(-rndPositionToEmit.z, rndPositionToEmit.z)
                );

                // Set the position before Revive, because Revive only resets the age and the dead
                // flag.
                instParticles[i].partTransform.position = positionsToEmit[rndIndex].position + rndPosition;

                instParticles[i].Revive();
                emited++;
            }
        }
    }
}
