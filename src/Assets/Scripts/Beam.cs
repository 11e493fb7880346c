/*
 * Turns a placed beam or rope into a jointed physics body between its start and end snap objects,
 * tints it by the load on its joints, and undoes all of that on reset. Set stores the pose and
 * adds the joints. Beams get hinge and spring joints. Ropes get two spring joints plus rest
 * distances. Update and FixedUpdate read those joints each frame, and Reset destroys every 2D
 * joint and freezes the body again. The start and end fields must be assigned before Set runs.
 * When a joint breaks, a snap sound plays and a burst prefab is spawned, then removed after one
 * second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Beam : IResetable {
	[SerializeField] private AudioSource snap;
	/// <summary>
	/// Break force given to every joint Set creates. It is also the divisor for the stress tint,
	/// which turns fully red when the two joints' forces average this value.
	/// </summary>
	[SerializeField] private float BreakForce;
	/// <summary>
	/// Prefab spawned at a broken joint's connected body; its children named Burst, Burst2 and
	/// Burst3 must each carry a ParticleSystem.
	/// </summary>
	[SerializeField] private GameObject Bomb;
	
	/// <summary>
	/// Material index. Set treats 5 as spring-only for beams, and for ropes 3 and 4 pick spring
	/// settings; other rope values keep the spring defaults.
	/// </summary>
	public int material;
	public GameObject start;
	public GameObject end;
	public bool isBase;
	public bool isRope;		

	private Rigidbody2D m_Rigidbody;
	private SpriteRenderer m_Renderer;
	private CapsuleCollider2D m_Collider;
	private LineRenderer m_Line;
	/// <summary>
	/// Frame count used to refresh the beam tint on every fourth Update.
	/// </summary>
	private int counter;
	private General script;
	/// <summary>
	/// Pose captured by Set and restored by Reset.
	/// </summary>
	private Vector3 oldPosition;
	private Quaternion oldRotation;
	
	/// <summary>
	/// Hinges to the start and end snaps, created only for non-rope beams whose material is not 5.
	/// </summary>
	private HingeJoint2D startJoint;
	private HingeJoint2D endJoint;
	
	/// <summary>
	/// Springs on non-rope beams; at frequency 0 they hold each snap at a fixed distance.
	/// </summary>
	private SpringJoint2D startJoint2;
	private SpringJoint2D endJoint2;
	
	/// <summary>
	/// Rope springs: startJoint3 holds the start snap, while ropes reuse endJoint2 for the end
	/// snap.
	/// </summary>
	private SpringJoint2D startJoint3;
	private SpringJoint2D endJoint3;
	
	private GameObject bombCopy;
	
	/// <summary>
	/// Rope rest distances from the centre to each snap, taken in Set; FixedUpdate slackens a
	/// spring while its snap is closer than this.
	/// </summary>
	private float distance1;
	private float distance2;

	/// <summary>
	/// Caches components; requires the main camera to carry a General component.
	/// </summary>
	void Awake()
	{
		script = Camera.main.GetComponent<General>();
		m_Renderer = GetComponent<SpriteRenderer>();
        m_Rigidbody = GetComponent<Rigidbody2D>();
        m_Collider = GetComponent<CapsuleCollider2D>();
        m_Line = GetComponent<LineRenderer>();
	}
	
	void Update()
	{
		// Reaction forces are sampled only every fourth frame to limit the work per frame.
		if(counter%4 == 0)
		{
			if((this.startJoint != null) && (this.endJoint != null))
			{
				// Average joint force as a fraction of BreakForce. With 60 and 40 on the hinges
				// and BreakForce 100, bright is 0.5 and the colour becomes (1, 0.5, 0.5), shading
				// toward red as the load nears the break force.
				float bright = (this.startJoint.GetReactionForce(0.01f).magnitude + this.endJoint.GetReactionForce(0.01f).magnitude) / (this.BreakForce*2);
			
				if(!this.isBase)
				{
					// Non-base beams stay half transparent and base beams opaque, matching the
					// alpha BeamTool gives them.
					this.m_Renderer.color = new Color(1f,(1f-bright),1f-bright,0.5f);	
				}
				else
				{
					this.m_Renderer.color = new Color(1f,(1f-bright),1f-bright,1f);		
				}
			}
		}
		
		//rope_make
		if(this.isRope && this.start != null)
		{
			if(this.startJoint3 != null && this.endJoint2 != null)
			{
				float bright = (this.startJoint3.GetReactionForce(0.01f).magnitude + this.endJoint2.GetReactionForce(0.01f).magnitude) / (this.BreakForce*2);
				this.m_Line.material.color =  new Color(1f,1f-bright,1f-bright,1f);	
			}
			this.m_Line.SetPosition(0, start.transform.position);
			this.m_Line.SetPosition(1, end.transform.position);
		}
		
		counter++;
	}
	
	void FixedUpdate()
	{
		if(this.isRope)
		{	
			
			if(this.startJoint3 != null)
			{
				// Turning the spring off while the snap is nearer than its rest distance lets the
				// rope go slack when compressed and pull only when stretched. With distance1 at
				// 2.0, a snap 1.8 away feels no force.
				if((this.start.transform.position - this.transform.position).magnitude < this.distance1)
				{
					this.startJoint3.enabled = false;
				}
				else
				{
					if(!this.startJoint3.enabled)
					{
						this.startJoint3.enabled = true;
					}
				}
			}
			
			if(this.endJoint2 != null)
			{	
				if((this.end.transform.position - this.transform.position).magnitude < this.distance2)
				{
					this.endJoint2.enabled = false;
				}
				else
				{
					if(!this.endJoint2.enabled)
					{
						this.endJoint2.enabled = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Each call adds new joint components to this object; Reset is what removes them.
	/// </summary>
	public override void Set()
	{
		this.oldPosition = this.transform.position;
		this.oldRotation = this.transform.rotation;
		
		//beam_make
		if(!this.isRope)
		{
			if(this.material != 5)
			{
				this.startJoint = this.gameObject.AddComponent<HingeJoint2D>();
				this.startJoint.connectedBody = this.start.GetComponent<Rigidbody2D>();
				// Anchors at x = ±0.625 in local space sit on the beam's ends. BeamTool scales x
				// by length × 0.8, and 0.625 × 0.8 = 0.5, so a 3-unit beam gets anchors 1.5 from
				// its centre.
				this.startJoint.anchor = new Vector2(0.625f,0f);
				this.startJoint.connectedAnchor = new Vector2(0f,0f);
				this.startJoint.breakForce = this.BreakForce;
				this.startJoint.useLimits = false;
				this.startJoint.enableCollision = false;
				
				this.endJoint = this.gameObject.AddComponent<HingeJoint2D>();
				this.endJoint.connectedBody = this.end.GetComponent<Rigidbody2D>();
				this.endJoint.anchor = new Vector2(-0.625f,0f);
				this.endJoint.connectedAnchor = new Vector2(0f,0f);
				this.endJoint.breakForce = this.BreakForce;
				this.endJoint.useLimits = false;
				this.endJoint.enableCollision = false;
			}
			
			//make_rigidityJoint
			this.startJoint2 = this.gameObject.AddComponent<SpringJoint2D>();
			this.startJoint2.enableCollision = false;			
			this.startJoint2.connectedBody = this.start.GetComponent<Rigidbody2D>();
			// The spring anchor goes 0.65 toward whichever side the snap lies on, found from the
			// sign of the snap's local x.
			if((this.transform.InverseTransformPoint(this.start.transform.position).x) > 0)
			{
				this.startJoint2.anchor = new Vector2(0.65f,0f);
			}
			else
			{
				this.startJoint2.anchor = new Vector2(-0.65f,0f);
			}
			this.startJoint2.connectedAnchor = new Vector2(0f,0f);
			this.startJoint2.breakForce = this.BreakForce;
			
			this.endJoint2 = this.gameObject.AddComponent<SpringJoint2D>();
			this.endJoint2.enableCollision = false;
			this.endJoint2.connectedBody = this.end.GetComponent<Rigidbody2D>();
			if((this.transform.InverseTransformPoint(this.end.transform.position).x) > 0)
			{
				this.endJoint2.anchor = new Vector2(0.65f,0f);
			}
			else
			{
				this.endJoint2.anchor = new Vector2(-0.65f,0f);
			}
			this.endJoint2.connectedAnchor = new Vector2(0f,0f);
			this.endJoint2.breakForce = this.BreakForce;
			
			// Frequency 0 makes Unity's spring joint fully stiff. Material 5 has no hinges and
			// gets springs at frequency 50 with 0.8 damping instead.
			if(this.material != 5)
			{
				this.startJoint2.dampingRatio = 1f;
				this.startJoint2.frequency = 0f;
				this.endJoint2.dampingRatio = 1f;
				this.endJoint2.frequency = 0f;
			}
			else
			{
				this.startJoint2.dampingRatio = 0.8f;
				this.startJoint2.frequency = 50f;
				this.endJoint2.dampingRatio = 0.8f;
				this.endJoint2.frequency = 50f;
			}
			// Unfreezes the body that Reset froze. The wider 1.25 by 1.0 collider is used during
			// simulation, and the 1 by 0.1 size while editing.
			this.m_Rigidbody.constraints = RigidbodyConstraints2D.None;
			this.m_Collider.size = new Vector2(1.25f,1.0f);
		}
		else
		{
			this.startJoint3 = this.gameObject.AddComponent<SpringJoint2D>();
			this.startJoint3.connectedBody = this.start.GetComponent<Rigidbody2D>();
			this.startJoint3.breakForce = this.BreakForce;
			// Rope anchors sit exactly on the snap positions, expressed in this object's local
			// space.
			this.startJoint3.anchor = this.transform.InverseTransformPoint(this.start.transform.position);
			this.startJoint3.connectedAnchor = Vector2.zero;
			
			this.endJoint2 = this.gameObject.AddComponent<SpringJoint2D>();
			this.endJoint2.enableCollision = false;
			this.endJoint2.connectedBody = this.end.GetComponent<Rigidbody2D>();
			this.endJoint2.anchor = this.transform.InverseTransformPoint(this.end.transform.position);
			this.endJoint2.connectedAnchor = Vector2.zero;
			if(this.material == 3)
			{
				this.startJoint3.dampingRatio = 0.3f;
				this.startJoint3.frequency = 5f;
				this.endJoint2.dampingRatio = 0.3f;
				this.endJoint2.frequency = 5f;
			}
			else if(this.material == 4)
			{
				this.startJoint3.dampingRatio = 0.6f;
				this.startJoint3.frequency = 10f;
				this.endJoint2.dampingRatio = 0.6f;
				this.endJoint2.frequency = 10f;
			}
			
			this.distance1 = (this.start.transform.position - this.transform.position).magnitude;
			this.distance2 = (this.end.transform.position - this.transform.position).magnitude;
			
			// The rope's collider is off during simulation and turned back on in Reset.
			this.m_Collider.enabled = false;
			this.m_Rigidbody.constraints = RigidbodyConstraints2D.None;
		}
	}
	
	public override void Reset()
	{
		this.transform.position = this.oldPosition;
		this.transform.rotation = this.oldRotation;
		// Freezes the body so the structure stays put while being edited.
		this.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
		
		this.startJoint = null;
		this.startJoint2 = null;
		this.endJoint = null;
		this.endJoint2 = null;
		
		if(this.m_Line != null)
		{
			this.m_Line.enabled = true;
		}
		
		// DestroyImmediate is needed here. Destroy only removes the component at the end of the
		// frame, so GetComponent would keep returning it and the loop would never end.
		while(this.GetComponent<DistanceJoint2D>() != null)
		{
			DestroyImmediate(this.GetComponent<DistanceJoint2D>());
		}
		
		while(this.GetComponent<HingeJoint2D>() != null)
		{
			DestroyImmediate(this.GetComponent<HingeJoint2D>());
		}
		
		while(this.GetComponent<SpringJoint2D>() != null)
		{
			DestroyImmediate(this.GetComponent<SpringJoint2D>());
		}
		
		// Restores the thin edit collider and the untinted colours used before simulation.
		if(this.isRope)
		{
			this.m_Collider.enabled = true;
			this.m_Collider.size = new Vector2(1f,0.1f);
			this.m_Line.material.color = Color.white;
		}
		else
		{
			if(this.isBase)
			{
				this.m_Renderer.color = Color.white;
			}
			else
			{
				this.m_Renderer.color = new Color(1f,1f,1f,0.5f);
			}
			this.m_Collider.size = new Vector2(1f,0.1f);
		}
	}
	
	/// <summary>
	/// Unity calls this when one of this object's joints exceeds its breakForce.
	/// </summary>
	void OnJointBreak2D(Joint2D brokenJoint) 
	{	
		this.snap.Play();
		
		// Hides the rope line so a broken rope is no longer drawn.
		if(this.m_Line != null)
		{
			this.m_Line.enabled = false;
		}
		
		// The burst spawns at the snap that joint held. Each break gets its own coroutine holding
		// its own reference, so overlapping bursts are all removed even though bombCopy is
		// overwritten.
		bombCopy = Instantiate(Bomb, brokenJoint.connectedBody.transform.position, Quaternion.identity);
		bombCopy.transform.Find("Burst").GetComponent<ParticleSystem>().Emit(3);
		bombCopy.transform.Find("Burst2").GetComponent<ParticleSystem>().Emit(3);
		bombCopy.transform.Find("Burst3").GetComponent<ParticleSystem>().Emit(3);
		
		StartCoroutine(this.Bomb_deleter(bombCopy));
    }
	
	/// <summary>
	/// BeamCreator calls this with 1 on every beam before raycasting and with 0 after. Size 1 gives
	/// the thin 1 by 0.1 collider, and 0 gives the larger simulation size, which for ropes is 1.3
	/// by 0.7.
	/// </summary>
	public void Setsize(int size)
	{
		if(!this.isRope && this.m_Collider != null)
		{
			if(size == 0)
			{
				this.m_Collider.size = new Vector2(1.25f,1.0f);
			}
			else
			{
				this.m_Collider.size = new Vector2(1f,0.1f);
			}
		}
		else
		{
			if(size == 0)
			{
				this.m_Collider.size = new Vector2(1.3f,0.7f);
			}
			else
			{
				this.m_Collider.size = new Vector2(1f,0.1f);
			}
		}
	}
	
	/// <summary>
	/// Removes a spawned burst one second after the break.
	/// </summary>
	IEnumerator Bomb_deleter(GameObject the_Bomb) 
	{
        yield return new WaitForSeconds(1f);
		Destroy(the_Bomb);
	}	
}
