/*
 * Adds each log to the shared Define.treeLogs list for its lifetime; the tree scripts scan that
 * list to bend away from moving logs. In Challenge mode a kinematic log is released once it falls
 * 9 units behind the challenge distance, then pushed along z and destroyed 3 seconds later. A
 * non-kinematic log gets extra downward force during play. On collision it calls the hit handlers
 * of animals, oak-keg fruit and scroll boosts.
 */
using UnityEngine;

public class TreeLog : MonoBehaviour {


		[System.NonSerialized]
		public Transform m_Transform;
		public bool treelogTutorial;
		float timer;

		void Awake()
		{
				// Adding here and removing in OnDestroy keeps destroyed logs out of the shared
				// list.
				Define.treeLogs.Add(this);
				m_Transform = transform;
		}

		void Start () {
				
		}
		
		void Update () {
		if (rigidbody.isKinematic == false && Define.stageStage == StageState.ePlay)
				{
						rigidbody.AddForce(-Vector3.up * 6);
				}

        if (Define.gameType == GameType.Challenge)
        {
            // Only logs that are still kinematic qualify, so the release happens once.
            if (m_Transform.position.x + 9 < Define.challengeDistace && rigidbody.isKinematic)
            {
                rigidbody.isKinematic = false;
                rigidbody.velocity = Vector3.forward * 4;
                Destroy(gameObject, 3);
            }
        }

		if (treelogTutorial)
		{
			timer += Define.deltaTime * 20;
			// Tutorial logs pulse in brightness between 0.6 and 1.0 until the log starts moving.
			renderer.material.color = Color.white * (0.8f + Mathf.Sin(timer) * 0.2f);

			if (rigidbody.isKinematic == false)
			{
				treelogTutorial = false;
				renderer.material.color = Color.white;
			}
		}
		}

		void OnDestroy()
		{
				Define.treeLogs.Remove(this);
		}

		void OnCollisionEnter(Collision collision)
		{
				Animal animal = collision.gameObject.GetComponent<Animal>();
				if (animal)
				{
						Vector3 pos = animal.m_Transform.position;
						// Uses the first contact point when there is one, and otherwise the
						// animal's own position.
						if (collision.contacts.Length > 0)
						{
								pos = collision.contacts[0].point;
						}

						animal.HitbyAnimal(pos);
				}
				else
				{
						Fruit fruit = collision.gameObject.GetComponent<Fruit>();
						if (fruit)
						{
								if (fruit.type == FruitType.OakKeg)
								{
										fruit.byTreeLog = true;
										fruit.Hit();
								}
						}
						else
						{
								ScrollBoost boost = collision.gameObject.GetComponent<ScrollBoost>();
								if (boost)
								{
										boost.Hit(false);
								}
						}
				}
		}
}
