using UnityEngine;

public class BeamTool : MonoBehaviour {
	static GameObject startSnap;
	static GameObject endSnap;
	static GameObject theBeam;
	static LineRenderer theBeamRenderer;
    static SpriteRenderer theBeamSprite;
	
	public static int[] matCost = new int[] {50, 100, 200, 250, 300, 350};
	public static int[] levelCriteria = new int[] {0, 5, 10, 12, 17, 22};
	public static int[] maxScale = new int[] {3, 3, 4, 10, 11, 4};
	
	public static int snapCounter;
	public static int beamCounter;
	
	private static Vector3 VectorOffset = new Vector3(-1,1,0);
	private static Vector3 lastSnapPos;
	
    public static GameObject GetBeam(int BeamType){
            return Resources.Load("Prefab/Beam/"+BeamType,typeof(GameObject))as GameObject;
    }
    
    public static GameObject GetSnap(){
            return Resources.Load("Prefab/Snap",typeof(GameObject))as GameObject;
    }
    
    public static void BeamCreator(Vector3 start, Vector3 end, int material_, bool solidness){
		bool creation = false;
		float length = (start - end).magnitude;
		if(length <= maxScale[material_]/2f)
		{
			if(!creation && Manager.money < (BeamTool.matCost[material_]/2))
			{
				creation = true;
			}
		}
		else
		{
			if(!creation && Manager.money < (BeamTool.matCost[material_]))
			{
				creation = true;
			}
		}
		if(!creation)
		{
			RaycastHit2D[] hits;
			LayerMask layerMask = -1;
			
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
						creation = true;
					}
				}

			
			foreach(GameObject f in these_Beams)
			{
				f.GetComponent<Beam>().Setsize(0);
			}
		}
		
		if(!creation)
		{
			GameObject theTrueBeam = (GameObject) Instantiate(GetBeam(material_), (start + end)/2, new Quaternion());
			LineRenderer Rope = theTrueBeam.GetComponent<LineRenderer>();
			theTrueBeam.transform.localScale = new Vector3( ((start - end).magnitude)*0.8f ,0.4f,1);
			theTrueBeam.transform.eulerAngles = new Vector3(0,0,Tool.AngleFinder(start, end));
			Beam someses = theTrueBeam.GetComponent<Beam>();
			if(theTrueBeam.GetComponent<Beam>().isRope && Rope != null)
			{
				Rope.SetPosition(0, start);
				Rope.SetPosition(1, end);
			}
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
			GameObject[] these_Snaps = GameObject.FindGameObjectsWithTag("Snap");
			foreach(GameObject s in these_Snaps)
			{
				if(s.transform.position == start)
				{
					someses.start = s;
					SnapStart = true;
				}
				if(s.transform.position == end)
				{
					someses.end = s;
					SnapEnd = true;
				}
			}
			if(!SnapStart)
				someses.start = (GameObject) Instantiate(GetSnap(), start, new Quaternion());
			if(!SnapEnd)
				someses.end = (GameObject) Instantiate(GetSnap(), end, new Quaternion());
			someses.start.GetComponent<SnapPoint>().isBase = true;
			someses.end.GetComponent<SnapPoint>().isBase = true;
            
			if(!someses.isRope)
			{
				if(solidness)
				{
					theTrueBeam.layer = LayerMask.NameToLayer("Beam_base");
					someses.isBase = true;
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
			
			
			for(int i = General.records.Count - 1; i>=0; i--)
			{
				if(General.records[i].method == 0)
				{
					if(General.records[i].beam == null)
					{
						General.records[i] = new General.Record(0, someses.end, theTrueBeam, Vector3.zero, Vector3.zero, material_, someses.isBase);
						break;
					}
				}
			}
			General.Renamer();
		}
    }    
	
    public static void StartDrawingBeam()
    {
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
					endSnap = (GameObject) Instantiate( GetSnap(),new Vector3(myPos.x,myPos.y,0), new Quaternion());
					endSnap.name = snapCounter.ToString();
					snapCounter++;
					theBeam = (GameObject) Instantiate( GetBeam(Manager.material),new Vector3(myPos.x,myPos.y,0), new Quaternion());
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
		if(Manager.draw)
			if(Manager.busy && Input.GetMouseButton(0)  && !Manager.eraser && !Manager.isDoubleClick && Manager.available)
            {
                Vector3 myPos = new Vector3();
				Vector3 circumscribingRect = Vector3.zero;
				Vector3 circumscribingRect2 = Vector3.zero;
				myPos = Camera.main.ScreenToWorldPoint( new Vector3( Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane ) );
				
				myPos.z = 0;
				Vector3 middleStep = new Vector3(myPos.x, myPos.y, 0);
				
				Vector3 cool = middleStep;
				cool *= 2;
				cool = new Vector3(Mathf.Round(cool.x), Mathf.Round(cool.y), 0);
				cool /= 2;
				
				if(General.isSetOffset)
				{
					cool = cool + VectorOffset;
				}
				
				
				if((startSnap.transform.position - cool).magnitude <= maxScale[Manager.material])
				{
					endSnap.transform.position = new Vector3(cool.x, cool.y, 0);
				}
				else
				{
					circumscribingRect = ((middleStep - startSnap.transform.position).normalized)*maxScale[Manager.material];
					circumscribingRect2 = circumscribingRect;
					circumscribingRect2 *= 2;
					circumscribingRect2 = new Vector3(Mathf.Round(circumscribingRect2.x), Mathf.Round(circumscribingRect2.y), 0);
					circumscribingRect2 /= 2;
					endSnap.transform.position =startSnap.transform.position +  new Vector3(circumscribingRect2.x, circumscribingRect2.y, 0);
				}
				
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
					
					bool OnBorderarea = false;
					foreach(LimitedArea lea in Manager.t.limArea[Manager.level])
					{
						if(LimitedArea.Contain(endSnap.transform.position, lea))
						{
							OnBorderarea = true;
						}
					}
					if(!OnBorderarea)
					{
						canDraw = false;
					}
				
					if(canDraw)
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
										canDraw = false;
										break;
									}
								}
							}
					}
					
					Color aa = Color.white;
					
					if(canDraw)
					{
						aa = Color.green;
					}
					else
					{
						aa = Color.red;
					}

					if(!theBeam.GetComponent<Beam>().isRope)
					{
						if(!General.isSolid)
						{
							aa.a = 0.6f;
						}
						theBeamSprite.color = aa;
					}
					else
					{
						theBeamRenderer.material.color = aa;
					}
					
					lastSnapPos = endSnap.transform.position;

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
		if(Manager.draw && Manager.busy && Input.GetMouseButtonUp(0) && !Manager.isDoubleClick && Manager.available)
        {
		
			bool conditions = false;
			if((startSnap.transform.position - endSnap.transform.position).magnitude <= 0.4f)
			{
				conditions = true;
			}
			float length = (startSnap.transform.position - endSnap.transform.position).magnitude;
			if(length <= maxScale[Manager.material]/2f)
			{
				if(!conditions && Manager.money < (BeamTool.matCost[Manager.material]/2))
				{
					conditions = true;
					General.WarningSet(5);
				}
			}
			else
			{
				if(!conditions && Manager.money < (BeamTool.matCost[Manager.material]))
				{
					conditions = true;
					General.WarningSet(5);
				}
			}
			
			bool OnBorderarea2 = false;
			foreach(LimitedArea lea in Manager.t.limArea[Manager.level])
			{
				if(LimitedArea.Contain(endSnap.transform.position, lea))
				{
					OnBorderarea2 = true;
				}
			}
			if(!OnBorderarea2)
			{
				General.WarningSet(4);
				conditions = true;
			}
			
			if(!conditions)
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
								conditions = true;
							}
						}
					}
				
			}
			

			
			if(conditions)
			{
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
			
			
			General.records.Add(new General.Record(0, endSnap_, theBeam, Vector3.zero, Vector3.zero, 0, General.isSolid));
			
			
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
			
			startSnap = null;
			theBeam = null;
            endSnap = null;
			Manager.busy = false;
			General.setPrice(false, string.Empty, false);
        }
    }
}
