/*
 * Lets the player build beams and ropes between snap points with the mouse and charges money for
 * them. StartDrawingBeam, ContinueDrawingBeam and FinishDrawingBeam must run in that order across
 * one press, drag and release. They share the static startSnap, endSnap and theBeam, and
 * Manager.busy marks a drag in progress. During the drag a preview beam keeps its free end on a
 * half-unit grid within the material's maxScale and is tinted by whether money, build area and
 * path allow it. On release the preview is either destroyed or kept, charged and recorded in
 * General.records, while BeamCreator builds a beam straight from two points under the same cost
 * and path checks.
 */
using UnityEngine;

public class BeamTool : MonoBehaviour {
	/// <summary>
	/// Drag state shared by the three drawing methods; cleared at the end of FinishDrawingBeam.
	/// </summary>
	static GameObject startSnap;
	static GameObject endSnap;
	static GameObject theBeam;
	static LineRenderer theBeamRenderer;
    static SpriteRenderer theBeamSprite;
	
	/// <summary>
	/// Per-material tables indexed by material number: matCost is the full price and maxScale the
	/// longest beam in world units. A beam no longer than half its maxScale costs half price.
	/// </summary>
	public static int[] matCost = new int[] {50, 100, 200, 250, 300, 350};
	public static int[] levelCriteria = new int[] {0, 5, 10, 12, 17, 22};
	public static int[] maxScale = new int[] {3, 3, 4, 10, 11, 4};
	
	/// <summary>
	/// Counters used to name new snaps and beams; a refused drag decrements them so the names are
	/// reused.
	/// </summary>
	public static int snapCounter;
	public static int beamCounter;
	
	/// <summary>
	/// Shift added to grid points when General.isSetOffset is on.
	/// </summary>
	private static Vector3 VectorOffset = new Vector3(-1,1,0);
	/// <summary>
	/// End position at the last validation, so the checks and the price display rerun only when the
	/// end moves to another grid point.
	/// </summary>
	private static Vector3 lastSnapPos;
	
    /// <summary>
    /// Loads a material's prefab from Resources; Resources.Load returns null when nothing is at
    /// that path.
    /// </summary>
    public static GameObject GetBeam(int BeamType){
            return Resources.Load("Prefab/Beam/"+BeamType,typeof(GameObject))as GameObject;
    }
    
    public static GameObject GetSnap(){
            return Resources.Load("Prefab/Snap",typeof(GameObject))as GameObject;
    }
    
    /// <summary>
    /// Unlike FinishDrawingBeam, this checks neither the build area nor a minimum length, and it
    /// raises no warning when refused.
    /// </summary>
    public static void BeamCreator(Vector3 start, Vector3 end, int material_, bool solidness){
		bool refused = false;
		float length = (start - end).magnitude;
		// Half price applies up to half of maxScale. Material 2 has maxScale 4, so a 2-unit beam
		// needs 100 and a 3-unit beam needs 200.
		if(length <= maxScale[material_]/2f)
		{
			if(!refused && Manager.money < (BeamTool.matCost[material_]/2))
			{
				refused = true;
			}
		}
		else
		{
			if(!refused && Manager.money < (BeamTool.matCost[material_]))
			{
				refused = true;
			}
		}
		if(!refused)
		{
			RaycastHit2D[] hits;
			LayerMask layerMask = -1;
			
			// Every beam switches to its thin collider while the path is cast, then switches back.
			// The cast covers all layers at depth 0 only, and any Default or Beam tag in the way
			// refuses the beam.
			GameObject[] these_Beams = GameObject.FindGameObjectsWithTag("Beam");
			foreach(GameObject f in these_Beams)
			{
				f.GetComponent<Beam>().Setsize(1);
			}

			hits = Physics2D.RaycastAll(start, end - start,(end - start).magnitude, layerMask.value,0,0);
			
				foreach(RaycastHit2D hit in hits)
				{
					if(hit.transform.tag == "Default" || hit.transform.tag == "Beam")
					{
						refused = true;
					}
				}

			
			foreach(GameObject f in these_Beams)
			{
				f.GetComponent<Beam>().Setsize(0);
			}
		}
		
		if(!refused)
		{
			// The beam sits at the midpoint with x scale length × 0.8. A 2.5-unit beam gets scale
			// 2.0, which puts Beam's joint anchors at ±0.625 exactly on its ends.
			GameObject theTrueBeam = Instantiate(GetBeam(material_), (start + end)/2, new Quaternion());
			LineRenderer Rope = theTrueBeam.GetComponent<LineRenderer>();
			theTrueBeam.transform.localScale = new Vector3( ((start - end).magnitude)*0.8f ,0.4f,1);
			theTrueBeam.transform.eulerAngles = new Vector3(0,0,Tool.AngleFinder(start, end));
			Beam beam = theTrueBeam.GetComponent<Beam>();
			if(theTrueBeam.GetComponent<Beam>().isRope && Rope != null)
			{
				Rope.SetPosition(0, start);
				Rope.SetPosition(1, end);
			}
			// Charges the price checked above; short non-rope beams also keep only 60% of their
			// mass.
			if(length <= maxScale[material_]/2f)
			{
				Manager.money -= (BeamTool.matCost[material_]/2);
				if(!theTrueBeam.GetComponent<Beam>().isRope)
				{
					theTrueBeam.GetComponent<Rigidbody2D>().mass *= 0.6f;
				}
			}
			else
			{
				Manager.money -= BeamTool.matCost[material_];
			}
			Music.PlayPop();
			bool SnapStart = false;
			bool SnapEnd = false;
			// Reuses snaps already at either end; Unity's Vector3 == compares approximately, so
			// positions within about 1e-5 match. Missing ends get new snaps, and both ends are
			// marked base so later drags can start from them.
			GameObject[] these_Snaps = GameObject.FindGameObjectsWithTag("Snap");
			foreach(GameObject s in these_Snaps)
			{
				if(s.transform.position == start)
				{
					beam.start = s;
					SnapStart = true;
				}
				if(s.transform.position == end)
				{
					beam.end = s;
					SnapEnd = true;
				}
			}
			if(!SnapStart)
				beam.start = Instantiate(GetSnap(), start, new Quaternion());
			if(!SnapEnd)
				beam.end = Instantiate(GetSnap(), end, new Quaternion());
			beam.start.GetComponent<SnapPoint>().isBase = true;
			beam.end.GetComponent<SnapPoint>().isBase = true;
            
			// Only solid non-rope beams move to the Beam_base layer and become base; other beams
			// are drawn half transparent.
			if(!beam.isRope)
			{
				if(solidness)
				{
					theTrueBeam.layer = LayerMask.NameToLayer("Beam_base");
					beam.isBase = true;
				}
				else
				{
					theTrueBeam.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
				}
			}
			else
			{
				theTrueBeam.GetComponent<LineRenderer>().material.color = Color.white; 
			}
			
			
			// Scans from the newest record for one with method 0 and no beam, and fills only that
			// one with this beam and its end snap.
			for(int i = General.records.Count - 1; i>=0; i--)
			{
				if(General.records[i].method == 0)
				{
					if(General.records[i].beam == null)
					{
						General.records[i] = new General.Record(0, beam.end, theTrueBeam, Vector3.zero, Vector3.zero, material_, beam.isBase);
						break;
					}
				}
			}
			General.Renamer();
		}
    }    
	
    public static void StartDrawingBeam()
    {
		// Starts a drag only on mouse-down when no drag, eraser or double-click is active. The
		// press must land within 0.6 units of a base snap, and if several are in range the last
		// one found is used.
		if(Manager.draw)
			if(Input.GetMouseButtonDown(0)  && !Manager.busy && !Manager.eraser && !Manager.isDoubleClick && Manager.available)
            {
				Vector3 myPos = new Vector3();
				myPos = Camera.main.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane ) );
				myPos.z = 0;
			
				GameObject[] these_Snaps = GameObject.FindGameObjectsWithTag("Snap");
				startSnap = null;
				foreach(GameObject s in these_Snaps)
				{
					if((s.transform.position - myPos).magnitude < 0.6f)
					{
						startSnap = s;
					}
				}
				if(startSnap != null && startSnap.GetComponent<SnapPoint>().isBase)
				{
					Manager.busy = true;
					// Spawns the preview end snap and beam at the cursor. They stay in the scene
					// until FinishDrawingBeam keeps or destroys them.
					endSnap = Instantiate( GetSnap(),new Vector3(myPos.x,myPos.y,0), new Quaternion());
					endSnap.name = snapCounter.ToString();
					snapCounter++;
					theBeam = Instantiate( GetBeam(Manager.material),new Vector3(myPos.x,myPos.y,0), new Quaternion());
					if(theBeam.GetComponent<Beam>().isRope)
					{
						theBeamRenderer = theBeam.GetComponent<LineRenderer>();
					}
					else
					{
						theBeamSprite = theBeam.GetComponent<SpriteRenderer>();
					}
					theBeam.name = beamCounter.ToString();
					beamCounter++;
				}
            }
    }
	
    public static void ContinueDrawingBeam()
    {
		// Runs while the button is held and relies on startSnap, endSnap and theBeam set by
		// StartDrawingBeam.
		if(Manager.draw)
			if(Manager.busy && Input.GetMouseButton(0)  && !Manager.eraser && !Manager.isDoubleClick && Manager.available)
            {
                Vector3 myPos = new Vector3();
				Vector3 reach = Vector3.zero;
				Vector3 reachOnGrid = Vector3.zero;
				myPos = Camera.main.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane ) );
				
				myPos.z = 0;
				Vector3 middleStep = new Vector3(myPos.x, myPos.y, 0);
				
				Vector3 onGrid = middleStep;
				// Doubling, rounding and halving snaps to the nearest half unit: 1.3 becomes 2.6,
				// then 3, then 1.5.
				onGrid *= 2;
				onGrid = new Vector3(Mathf.Round(onGrid.x), Mathf.Round(onGrid.y), 0);
				onGrid /= 2;
				
				if(General.isSetOffset)
				{
					onGrid = onGrid + VectorOffset;
				}
				
				
				if((startSnap.transform.position - onGrid).magnitude <= maxScale[Manager.material])
				{
					endSnap.transform.position = new Vector3(onGrid.x, onGrid.y, 0);
				}
				else
				{
					// Beyond maxScale, the end is placed along the drag direction at maxScale and
					// then snapped to the grid. With maxScale 3 and direction (0.6, 0.8), the
					// reach (1.8, 2.4) becomes (2, 2.5), which is 3.2 units from the start.
					reach = ((middleStep - startSnap.transform.position).normalized)*maxScale[Manager.material];
					reachOnGrid = reach;
					reachOnGrid *= 2;
					reachOnGrid = new Vector3(Mathf.Round(reachOnGrid.x), Mathf.Round(reachOnGrid.y), 0);
					reachOnGrid /= 2;
					endSnap.transform.position =startSnap.transform.position +  new Vector3(reachOnGrid.x, reachOnGrid.y, 0);
				}
				
				// The preview is sized and turned like a finished beam; ropes also move their
				// line's two points onto the snaps.
				if(theBeam.GetComponent<Beam>().isRope)
				{
					theBeamRenderer.SetPosition(0, startSnap.transform.position);
					theBeamRenderer.SetPosition(1, endSnap.transform.position);
					theBeam.transform.position = (endSnap.transform.position + startSnap.transform.position)/2;
					theBeam.transform.localScale = new Vector3(((endSnap.transform.position - startSnap.transform.position).magnitude)*0.8f,0.4f,1);
					theBeam.transform.position = (endSnap.transform.position + startSnap.transform.position)/2;
					theBeam.transform.eulerAngles = new Vector3(0,0, Tool.AngleFinder(startSnap.transform.position,endSnap.transform.position));
				}
				else
				{
					theBeam.transform.localScale = new Vector3(((endSnap.transform.position - startSnap.transform.position).magnitude)*0.8f,0.4f,1);
					theBeam.transform.position = (endSnap.transform.position + startSnap.transform.position)/2;
					theBeam.transform.eulerAngles = new Vector3(0,0, Tool.AngleFinder(startSnap.transform.position,endSnap.transform.position));
				}
				
				bool canDraw = true;
				
				if(lastSnapPos != endSnap.transform.position)
				{
					// The same checks FinishDrawingBeam applies decide the preview colour: enough
					// money for this length, an end inside one of the level's limited areas, and a
					// clear path.
					float length = (startSnap.transform.position - endSnap.transform.position).magnitude;
					if(length <= maxScale[Manager.material]/2f)
					{
						if(Manager.money < (BeamTool.matCost[Manager.material]/2))
						{
							canDraw = false;
						}
					}
					else
					{
						if(Manager.money < (BeamTool.matCost[Manager.material]))
						{
							canDraw = false;
						}
					}
					
					bool inArea = false;
					foreach(LimitedArea lea in Manager.instance.limArea[Manager.level])
					{
						if(LimitedArea.Contain(endSnap.transform.position, lea))
						{
							inArea = true;
						}
					}
					if(!inArea)
					{
						canDraw = false;
					}
				
					if(canDraw)
					{
						RaycastHit2D[] hits;
						LayerMask layerMask = -1;

						
						// The preview's own collider is skipped; the first other Default or Beam
						// hit blocks the beam.
						hits = Physics2D.RaycastAll(startSnap.transform.position, endSnap.transform.position - startSnap.transform.position,(endSnap.transform.position - startSnap.transform.position).magnitude,layerMask.value, 0 ,0);
						
							foreach(RaycastHit2D hit in hits)
							{
								if(hit.transform.tag == "Default" || hit.transform.tag == "Beam")
								{
									if(hit.collider.gameObject != theBeam)
									{	
										canDraw = false;
										break;
									}
								}
							}
					}
					
					Color color = Color.white;
					
					// Green means a release here would be accepted and red that it would be
					// refused; a non-solid, non-rope preview is 60% opaque.
					if(canDraw)
					{
						color = Color.green;
					}
					else
					{
						color = Color.red;
					}

					if(!theBeam.GetComponent<Beam>().isRope)
					{
						if(!General.isSolid)
						{
							color.a = 0.6f;
						}
						theBeamSprite.color = color;
					}
					else
					{
						theBeamRenderer.material.color = color;
					}
					
					lastSnapPos = endSnap.transform.position;

					// Shows the price under the same half-price rule, such as -25$ for a short
					// material 0 beam.
					if(length <= maxScale[Manager.material]/2f)
					{
						General.setPrice(true, "-" + (matCost[Manager.material]/2f).ToString() + "$", canDraw);
					}
					else
					{
						General.setPrice(true, "-" + matCost[Manager.material].ToString() + "$", canDraw);
					}
				}
            }
    }
        
    public static void FinishDrawingBeam()
    {
		// On release, applies the money, area and path checks again, adds a minimum length, then
		// either removes the preview or keeps it.
		if(Manager.draw && Manager.busy && Input.GetMouseButtonUp(0) && !Manager.isDoubleClick && Manager.available)
        {
		
			bool refused = false;
			// An end within 0.4 units of the start, less than one half-unit grid step, means the
			// drag never left the start snap.
			if((startSnap.transform.position - endSnap.transform.position).magnitude <= 0.4f)
			{
				refused = true;
			}
			float length = (startSnap.transform.position - endSnap.transform.position).magnitude;
			if(length <= maxScale[Manager.material]/2f)
			{
				if(!refused && Manager.money < (BeamTool.matCost[Manager.material]/2))
				{
					refused = true;
					// Warning 5 is raised for too little money, and warning 4 for an end outside
					// every limited area.
					General.WarningSet(5);
				}
			}
			else
			{
				if(!refused && Manager.money < (BeamTool.matCost[Manager.material]))
				{
					refused = true;
					General.WarningSet(5);
				}
			}
			
			bool inArea = false;
			foreach(LimitedArea lea in Manager.instance.limArea[Manager.level])
			{
				if(LimitedArea.Contain(endSnap.transform.position, lea))
				{
					inArea = true;
				}
			}
			if(!inArea)
			{
				General.WarningSet(4);
				refused = true;
			}
			
			if(!refused)
			{
				RaycastHit2D[] hits;
				LayerMask layerMask = -1;
				
				hits = Physics2D.RaycastAll(startSnap.transform.position, endSnap.transform.position - startSnap.transform.position,(endSnap.transform.position - startSnap.transform.position).magnitude,layerMask.value, 0 ,0);
				
					foreach(RaycastHit2D hit in hits)
					{
						if(hit.transform.tag == "Default" || hit.transform.tag == "Beam")
						{
							if(hit.collider.gameObject != theBeam)
							{	
								refused = true;
							}
						}
					}
				
			}
			

			
			if(refused)
			{
				// DestroyImmediate removes the refused preview at once, and the name counters roll
				// back.
				DestroyImmediate(theBeam.gameObject);
				DestroyImmediate(endSnap.gameObject);
				beamCounter--;
				snapCounter--;
			}
			else
			{
			GameObject endSnap_ = null;
			theBeam.GetComponent<Beam>().start = startSnap;
			
			bool foundSnap = false;
			GameObject[] these_Snaps = GameObject.FindGameObjectsWithTag("Snap");
			
			// If another snap already sits at the end point, the beam joins it and the preview end
			// snap is destroyed. endSnap_ then stays null, so the record below names only a snap
			// this drag created.
			foreach(GameObject s in these_Snaps)
			{
				if(s.transform.position == endSnap.transform.position && s != endSnap)
				{
					theBeam.GetComponent<Beam>().end = s;
					UnityEngine.Object.Destroy(endSnap);
					BeamTool.snapCounter--;
					foundSnap = true;
				}
			}
			if(!foundSnap)
			{
				theBeam.GetComponent<Beam>().end = endSnap;
				endSnap.GetComponent<SnapPoint>().isBase = true;
				endSnap_ = endSnap;
			}
			
			if(!theBeam.GetComponent<Beam>().isRope)
			{
				if(General.isSolid)
				{
					theBeam.layer = LayerMask.NameToLayer("Beam_base");
					theBeam.GetComponent<Beam>().isBase = true;
					theBeam.GetComponent<SpriteRenderer>().color = Color.white;
				}
				else
				{

					theBeam.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
				}
			}
			else
			{
				theBeam.GetComponent<LineRenderer>().material.color = Color.white; 
			}
			
			
			// Each kept beam adds one record with method 0, the beam, any end snap it created and
			// the solid flag.
			General.records.Add(new General.Record(0, endSnap_, theBeam, Vector3.zero, Vector3.zero, 0, General.isSolid));
			
			
			// Charges the price shown during the drag; short non-rope beams keep 60% of their
			// mass, as in BeamCreator.
			if(length <= maxScale[Manager.material]/2f)
			{
				Manager.money -= (BeamTool.matCost[Manager.material]/2);
				if(!theBeam.GetComponent<Beam>().isRope)
				{
					theBeam.GetComponent<Rigidbody2D>().mass *= 0.6f;
				}
			}
			else
			{
				Manager.money -= BeamTool.matCost[Manager.material];
			}
            Music.PlayPop();
			}
			
			// Runs after any release that passed the entry checks, whether the beam was kept or
			// refused, ending the drag and hiding the price.
			startSnap = null;
			theBeam = null;
            endSnap = null;
			Manager.busy = false;
			General.setPrice(false, string.Empty, false);
        }
    }
}
