/*
 * Draws a laser as a two-point LineRenderer from this object along its forward axis and puts
 * pointerEnd just short of the far end. Nothing is drawn until StartDraw. After that, each Update
 * takes the length from LaserRaycast: from GetHitInfo normally, or from GetAllHitWallInfo when
 * through is set, which stops only at walls. If nothing is hit, the length is maxLength.
 */
using UnityEngine;

[RequireComponent(typeof(LaserRaycast))]
[RequireComponent(typeof(LineRenderer))]
public class LaserDraw : MonoBehaviour
{
    public GameObject pointerEnd;
    private ParticleSystem endParticleSystem;
    private bool ParticleSystemPlaying = false;
    private float m_width=0.2f;
    public float laserLength = 0;

	LineRenderer lRenderer;
	LaserRaycast raycast;
	bool m_through;

	/// <summary>
	/// The setter keeps the drawn width and the raycast's rayWidth equal, so the ray fan spans what
	/// is visible.
	/// </summary>
	public float width {
		get{return m_width;}
		set{
			m_width = value;
			lRenderer.SetWidth (m_width, m_width);
			raycast.rayWidth = m_width;
		}
	}

	public bool through {
		get{return m_through;}
		set{
			m_through = value;
			// With through on, LaserRaycast's own Update stops running, so its per-frame unit
			// search is skipped and only the wall query in this Update decides the length.
			if (m_through) {
				raycast.enabled = false;
            } else {
				raycast.enabled=true;
            }
		}
	}

	private float m_maxLength;
	public float maxLength{
		get{return m_maxLength;}
		set{
			m_maxLength =value;
			raycast.maxLength = m_maxLength;
		}
	}
	void Awake ()
	{
		lRenderer = GetComponent<LineRenderer> ();
		lRenderer.SetVertexCount (2);
		raycast=GetComponent<LaserRaycast>();
        endParticleSystem = pointerEnd.GetComponentInChildren<ParticleSystem>();
    }

	bool startDraw=false;
	public void StartDraw(){
		startDraw = true;
        endParticleSystem.Play();
		raycast.StartRaycast ();
	}
	void Update ()
	{
		if (!startDraw)
			return;

		if (m_through) {
				
			RaycastHit hit=raycast.GetAllHitWallInfo();
			if(hit.transform!=null)
			{
				
				setLaserLength(hit.distance);
			}
			else
			{
				setLaserLength(m_maxLength);
			}
		} 
		else 
		{
			RaycastHit hit = raycast.GetHitInfo ();

            if (hit.transform != null)
            {
                setLaserLength(hit.distance);
            }
            else
            {
                setLaserLength(m_maxLength);
			}
		}
	}
    public void setLaserLength(float length)
    {
        laserLength = length;
        lRenderer.SetPosition(0, transform.position);
        lRenderer.SetPosition(1, transform.position + transform.forward * length);
        if (pointerEnd)
        {
            // Stepping back 0.1 keeps the end marker just in front of the hit surface, and facing
            // it against the beam turns it back toward this object.
            pointerEnd.transform.position= transform.position + transform.forward * (length-0.1f);
            pointerEnd.transform.forward = -transform.forward;
        }
    }
}
