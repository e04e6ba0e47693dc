/*
 * Shows a damage number over a girl for about two seconds and then destroys itself. The owner is
 * ready at Start. Other clients become ready once a Photon update has delivered the player index,
 * damage and layer. Every frame it copies the girl's layer onto its children and follows her
 * position. On the first ready frame it chooses between the number display and another child,
 * depending on whether the damage is above zero.
 */
using UnityEngine;
using System;


public class GirlDamage : Utility.Behaviour {

	public int m_nPlayerIndex;

    float   m_fDamage;
	bool m_bInitFlg;
	bool m_bStandby;

	GameObject m_LayerParent = null;

	int m_Layer;

	float m_fViewTime;

	public void setLayerParent( GameObject parent )
	{
		m_LayerParent = parent;
	}



	public void initialize( float damage )
	{
		m_fDamage = damage;
	}

	void Awake () {

		m_nPlayerIndex = -1;
		m_fViewTime = 0.0f;
		m_bInitFlg = false;
		m_bStandby = false;

	}

	void Start () {
	
		if ( IsMine ){
			m_bStandby = true;
		}

	}

	void Update () {

		{
		GirlObject tGirl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(m_nPlayerIndex);
		// When no girl is found the layer keeps its last value, for example one received over the
		// network.
		if( tGirl != null )  m_Layer = tGirl.gameObject.layer;
		}


		for (var i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.layer = m_Layer;
		}

		if( ! m_bInitFlg && m_bStandby ){

			// Needs at least three children: 0 and 2 carry renderers and 1 carries the TextMesh.
			transform.GetChild(0).GetComponent<Renderer>().sortingLayerName = "Effect";
			transform.GetChild(2).GetComponent<Renderer>().sortingLayerName = "Effect";


			if( m_fDamage>0.0f ){
				transform.GetChild(2).gameObject.SetActive(false);

				transform.GetChild(1).GetComponent<TextMesh>().text = Convert.ToString( m_fDamage );
			}else{

				transform.GetChild(0).gameObject.SetActive(false);
				transform.GetChild(1).GetComponent<TextMesh>().text = string.Empty;
			}


			m_bInitFlg = true;
		}

		GirlObject girlObject = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(m_nPlayerIndex);
		if( girlObject ){
			Camera camera = SingletonMonoBehaviour<GlobalSpace>.Instance.m_mainCamera;

			if ( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() != m_nPlayerIndex ){
				camera = SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera;
			}

			Vector3 gPos = girlObject.transform.position;
			// Placed 10 units toward negative z from the girl.
			gPos.z -= 10.0f;
			transform.position = gPos;
		}


		SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setDamageLeftMask( true );

		m_fViewTime += Time.deltaTime;
		// Clears the background mask before destroying, once just over 2 seconds of frames have
		// passed.
		if( m_fViewTime > 2.0f ){
			
			SingletonMonoBehaviour<GlobalSpace>.Instance.getBackgroundObject().setDamageLeftMask( false );
			Destroy( gameObject );

		}
	}
	

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

        //とりあえず受け取る

        if (stream.isWriting)
        {
            stream.SendNext(m_nPlayerIndex);
            stream.SendNext(m_fDamage);
			stream.SendNext(m_Layer);

		}
        else
        {
		   m_nPlayerIndex = (int)stream.ReceiveNext();
            m_fDamage = (float)stream.ReceiveNext();
			m_Layer = (int) stream.ReceiveNext();

        }

		m_bStandby = true;
    }
}
