using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Draws a fixed three-part curve each frame plus a gray marker bar that sweeps across it at
/// barMovePace columns per frame.
/// 
/// Gui graph story.
/// 
/// Created by referencing http://www.unifycommunity.com/wiki/index.php?title=DrawingOnTextures
/// </summary>
[System.Serializable]
public class GuiGraphStory : MonoBehaviour
{
	public Texture2D texture;  
	
	public int graphWidth = 120;
	public int graphHeight = 100;
	
	public int graphXOffset = 10;
	public int graphYOffset = 10;
	
	public Array graphData = new Array();
	public int graphDataLength = 100;
	
	public int upperBoundFlow = 25;
	public int lowerBoundFlow = 25;
	
	public int falloffGraph = 40;		// ITEM 1
	public int falloffGraph2 = 35;		// ITEM 2
	
	public float barXPos = 1;		// STARTING POSITION OF THE GREY BAR
	public float barMovePace = .5f;	// RATE THAT THE GREY BAR TRAVELS ACROSS THE GRAPH
	
	public int asdf = 826;
	public int qwer = 87;
	public int what = 386;
	public int coot = 504;
	public int huh = 25;
	public int bob = 5625;
	public int john = 167;
	public int op = 42;
	
	public virtual void Start ()
	{
		texture = new Texture2D(128,128);
		guiTexture.texture = texture;
		
		for (int y = 0; y < texture.height; y++) 
		{
			for (int x = 0; x < texture.width; x++) 
			{
				Color color = Color.white;
				color.a = 0.1f;
				texture.SetPixel (x, y, color);
			}
		}
		
		
		// DRAW X-AXIS
		for (int x = graphXOffset; x < graphWidth; x++) 
		{
			Color color = Color.black;
			color.a = 1f;
			texture.SetPixel (x, graphYOffset, color);
		}
		
		// DRAW Y-AXIS
		for (int y = graphYOffset; y < graphHeight; y++) 
		{
			Color color = Color.black;
			color.a = 1f;
			texture.SetPixel (graphXOffset, y, color);
		}
		
		texture.Apply();
		
		// SET ARRAY DATA TO AVOID ERROR OF EMPTY ARRAY DUE TO CHECK OF DATA INSIDE UPDATE FUNCTION
		for (int i = 0; i < (graphDataLength - falloffGraph); i++)
		{
			// ARBITRARY FUNCTION; CHANGE ACCORDINGLY
			graphData[i] = (i * i);		// SET DEFAULT DATA
		}
	}
	
	public virtual void Update ()
	{
		// ARBITRARY FUNCTION
		for (int i = 0; i < (graphDataLength - falloffGraph); i++)
		{
			// Integer arithmetic, so each step truncates; for i = 0 this gives 826 / 87 = 9.
			graphData[i] = ((i*i) + asdf)/qwer;		// SET DEFAULT DATA
		}
		
		// The middle segment covers indexes 60 to 64 with the defaults (100 - 40 up to 100 - 35).
		for (int i = (graphDataLength - falloffGraph); i < (graphDataLength - falloffGraph2); i++)
		{
			// For i = 60: 80 - (3600 - 386) / 504 - 25 = 80 - 6 - 25 = 49.
			graphData[i] = 80 - ((i*i) - what)/coot - huh;		// SET DEFAULT DATA
		}
		
		for (int i = (graphDataLength - falloffGraph2); i < (graphDataLength); i++)
		{
			// For i = 65: 80 - (4225 - 5625) / 167 - 42 = 80 + 8 - 42 = 46, since integer division
			// truncates toward zero.
			graphData[i] = 80 - ((i*i) - bob)/john - op;		// SET DEFAULT DATA
		}
		
		for (int y = 0; y < texture.height; y++) 
		{
			for (int x = 0; x < texture.width; x++) 
			{
				Color color = Color.white;
				color.a = 0.1f;
				texture.SetPixel (x, y, color);
			}
		}
		
		
		// DRAW X-AXIS
		for (int x = graphXOffset; x < graphWidth; x++) 
		{
			Color color = Color.black;
			color.a = 1f;
			texture.SetPixel (x, graphYOffset, color);
		}
		
		// DRAW Y-AXIS
		for (int y = graphYOffset; y < graphHeight; y++) 
		{
			Color color = Color.black;
			color.a = 1f;
			texture.SetPixel (graphXOffset, y, color);
		}
		
		// DRAW FLOW DATA
		int x2 = graphXOffset+1;
		int y2 = graphYOffset+1;
		int  count1 = 0;
		
		Color red = Color.red;
		red.a = 1f;
		
		for (int x = x2; x < x2 + graphWidth - 1; x++)
		{
			// DRAW DATA
			if (count1 < graphData.length)
			{
				DrawBar(x, y2, (int)graphData[count1], red);
				
				count1++;	
			}
		}
		
		Color gray = Color.gray;
		gray.a = 1f;
		
		// DRAW BAR GRAPH
		DrawBar((int)(barXPos+graphXOffset), 1+graphYOffset, 80, gray);
		
		// Once the bar passes graphDataLength it is pinned there rather than wrapping back to the
		// start.
		if(barXPos > (graphDataLength))
		{
			barXPos = graphDataLength;
		}
		else
		{
			// barXPos is a float and truncated when drawn, so a pace of 0.5 moves the bar one
			// column every two frames.
			barXPos = barXPos + barMovePace;	// MOVE GRAY BAR
		}
		
		texture.Apply();
	}
	
	public virtual void DrawFlowLines (int xStart, int yStart)
	{
		while (true)
		{
			if (xStart > graphWidth)
				break;
			if (yStart > graphHeight)
				break;
			
			// DRAW UPPER BOUNDARY
			Color color = Color.green;
			color.a = 1f;
			texture.SetPixel (xStart, yStart, color);
			
			xStart++;
			yStart++;
		}
	}
	
	public virtual void DrawBar (int xStart, int yStart, int data, Color color)
	{
		int count = yStart;
		
		for (int i = 0; i<data; i++)
		{
			texture.SetPixel (xStart, count, color);
			
			count++;
		}
	}
}
