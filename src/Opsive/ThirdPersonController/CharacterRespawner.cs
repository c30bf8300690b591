using UnityEngine;

namespace Opsive.ThirdPersonController
{
    /// <summary>
    /// Specialized Respawner which covers the typical case of a character when it should respawn.
    /// </summary>
    public class CharacterRespawner : Respawner
    {
        private RigidbodyCharacterController m_Controller;

		public CharacterRespawner ()
		{
			
		}
        /// <summary>
        /// Caches the required components.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            m_Controller = GetComponent<RigidbodyCharacterController>();
        }

		public void NetworkSpawn(){
			var transform = this.transform;
			// Only the owner spawns and broadcasts.
			if (photonView.isMine) {
				SpawnLocal (transform.position, transform.rotation);
				photonView.RPC ("RPC_Spawn1", PhotonTargets.Others,transform.position,transform.rotation);
			}
		}
        /// <summary>
        /// Spawns the character via a SpawnLocation.
        /// </summary>
        public override void Spawn()
        {
			
			var spawnTransform = SpawnSelection.GetSpawnLocation();
			if (photonView.isMine) {
				SpawnLocal (spawnTransform.position, spawnTransform.rotation);
				// Peers receive the owner's pose instead of choosing their own, so all place the
				// character at the same spot.
				photonView.RPC ("RPC_Spawn1", PhotonTargets.Others,spawnTransform.position,spawnTransform.rotation);
			}
        }

		/// <summary>
		/// Invoked by name; renaming it breaks the RPC calls above.
		/// </summary>
		[PunRPC]
		public void RPC_Spawn1(Vector3 position,Quaternion rotation){
			SpawnLocal (position, rotation);
		}


		void SpawnLocal(Vector3 position,Quaternion rotation){

			m_RespawnEvent = null;
			m_Controller.SetPosition(position);
			m_Controller.SetRotation(rotation);
			// Raised after moving so listeners see the new pose.
			EventHandler.ExecuteEvent(m_GameObject, "OnRespawn");
		}

    }
}
