/*
 * Keeps the rows of boxes that make up the playfield, and tracks the player's row index and box
 * index. TileEngine fills the list through AddNewLine. RemoveZeroLine drops the bottom row and
 * moves PlayerOnLine down so that it still points at the same row. The push, jump and flight
 * methods move the player and return the box it lands on. When the target is off the row or falls
 * through, they instead return a pooled empty box placed beside the starting box, so the caller
 * can show a fall. The enemy helpers do the same lookups relative to an enemy's own row.
 */
using UnityEngine;
using System.Collections.Generic;

public class LinesController
{
    private const float Z_OFFSET_AFTER_PLAYER = -1f;

    TileEngine te;

    Cache cache;
    List<BoxLineController> lines = new List<BoxLineController>(LINES_COUNT);

    private const int LINES_COUNT = 15;
    /// <summary>
    /// HS is the vertical distance between consecutive rows, and hsize is the horizontal shift of
    /// odd rows.
    /// </summary>
    private const float HS = 0.96f;

    float hsize = 0.64f;
    bool isLastAddedEven;

    public int PlayerOnLine { get; private set; }
    public int PlayerOnPos { get; private set; }

    private GameController gc;

    public LinesController(Cache cache, GameController gc)
    {
        this.cache = cache;
        this.gc = gc;

        te = new TileEngine(this, this.cache, gc);
    }

    public int GetCurrentLinesCount()
    {
        return lines.Count;
    }

    public void NewGame()
    {
        isLastAddedEven = false;
        PlayerOnLine = 0;

        InitLines();

        // The player starts in the middle box of row 0: index 3 for 7 boxes, index 4 for 8 boxes.
        PlayerOnPos = lines[0].BoxCount() / 2;
    }

    public void ResetPlayerToZero()
    {
        if(0 != PlayerOnLine)
        {
            Debug.Log("player not on 0, player is on: " + PlayerOnLine);
        }
        PlayerOnLine = 0;
        PlayerOnPos = lines[0].BoxCount() / 2;
    }

    void InitLines()
    {
        te.GenerateInitialTile();
        // Keeps generating tiles until at least LINES_COUNT rows lie from the player's row upward.
        while (lines.Count - PlayerOnLine < LINES_COUNT)
        {
            te.GenerateRandomTile(GetCurrentLinesCount() - PlayerOnLine);
        }
    }

    public int GetIndexOfLine(BoxLineController blc)
    {
        return lines.IndexOf(blc);
    }

    /*
     * add new line to position!
     */ 
    public void AddNewLine(char[] line)
    {
        BoxLineController newLine = cache.GetBoxLine();
        newLine.linesController = this;
        if (0 == lines.Count)
        {
            isLastAddedEven = true; //start is always EVEN!!!
        }
        else
        {
            isLastAddedEven = !isLastAddedEven;
        }
        newLine.InitLine(line, isLastAddedEven);
        // Each later row is placed HS above the current top row, and odd rows are shifted right by
        // hsize.
        if(lines.Count==0)
        {
            newLine.transform.position = new Vector2(0, -10000);
        }
        else
        {
            int lastIndex = lines.Count - 1;

            float y = lines[lastIndex].transform.position.y + HS;


            newLine.transform.position = new Vector2(isLastAddedEven ? 0 : hsize, y);
        }

        lines.Add(newLine);
   }

    public BoxController PushLeft()
    {
        return Push(true);
    }

    public BoxController PushRight()
    {
        return Push(false);
    }

    public void ClearAllLines()
    {
        lines.Clear();
    }

    private BoxController Push(bool left)
    {
        //player new position after push is:
        int newPlayerPos = PlayerOnPos + (left ? -1 : 1);

        //so if newPlayerPos is not valid we need new empty box and cannot...
        if (0 > newPlayerPos || newPlayerPos >= lines[PlayerOnLine].BoxCount())
        {
            BoxController curretBox = lines[PlayerOnLine].GetBoxAt(PlayerOnPos);
            Vector2 curBoxPos = curretBox.transform.position;

            BoxController emptyBox = cache.GetObject("EMPTY_BOX").GetComponent<BoxController>();
            emptyBox.transform.position = new Vector2(curBoxPos.x + (left ? -curretBox.hsize : curretBox.hsize), curBoxPos.y);

            emptyBox.onLine = lines[PlayerOnLine];
            return emptyBox;
        }

        //is the push will lead to fall trough we return an empty box too
        int curPos = PlayerOnPos;

        // The index is updated before the hole check, so after a fall the player index still
        // points at the hole.
        PlayerOnPos = newPlayerPos;

        BoxController newBox = GetBoxAtPlayer();

        if (newBox.isFallTrough)
        {
            newBox = cache.GetObject("EMPTY_BOX").GetComponent<BoxController>();

            BoxController curretBox = lines[PlayerOnLine].GetBoxAt(curPos);
            Vector2 curBoxPos = curretBox.transform.position;
            newBox.transform.position = new Vector2(curBoxPos.x + (left ? -curretBox.hsize : curretBox.hsize), curBoxPos.y);

            newBox.onLine = lines[PlayerOnLine];
            newBox.onPos = PlayerOnPos;
        }

        return newBox;
    }

    public BoxController GetBoxFlightAfterLines(int lines)
    {
        // Adds tiles until at least the requested number of rows lie from the player's row upward,
        // so the second-highest row used below is ahead of the player.
        while (GetCurrentLinesCount() - PlayerOnLine < lines)
        {
            AddNewTile();
        }

        // The flight lands in the middle of the second-highest row, one index lower if the player
        // was left of the middle. Example: with 8 boxes and the player at 2, newPos is 3 and left
        // is true.
        BoxLineController line = this.lines[this.lines.Count - 2];

        int newPos = line.BoxCount() / 2;
        bool left = false;
        if(PlayerOnPos < newPos)
        {
            newPos -= 1;
            left = true;
        }

        PlayerOnPos = newPos;
        PlayerOnLine = this.lines.Count - 2;

        UpdateLinesZPos();

        BoxController newBox = line.GetBoxAt(PlayerOnPos);

        if(newBox.isFallTrough)
        {
            newBox = cache.GetObject("EMPTY_BOX").GetComponent<BoxController>();

            // The empty box is positioned from the top row's box at index middle - 1, shifted
            // sideways and moved down by HS to the target row's height.
            BoxController curretBox = this.lines[this.lines.Count - 1].GetBoxAt(line.BoxCount() / 2 - 1);
            
            Vector2 curBoxPos = curretBox.transform.position;

            newBox.transform.position = new Vector2(curBoxPos.x + (left ? -curretBox.hsize : curretBox.hsize), curBoxPos.y-HS);

            newBox.onLine = line;
            newBox.onPos = PlayerOnPos;
        }

        return newBox;
    }

    public BoxController JumpLeft(int lines=1)
    {
        // An odd row count makes the target row's parity opposite to the current row's, which the
        // diagonal index rule needs; JumpLeft(2) moves up 3 rows.
        int nol = (0 == lines % 2) ? (lines + 1) : (lines); //number of lines

        // From an even row, the diagonal neighbours above are pos - 1 on the left and pos on the
        // right; from an odd row, which is shifted right, they are pos and pos + 1. Example: from
        // even row position 3, left lands on 2 and right on 3.
        int nposl = this.lines[PlayerOnLine].IsEven ? PlayerOnPos - 1 : PlayerOnPos;
        return Jump(true, nposl, nol);
    }

    public BoxController JumpRight(int lines = 1)
    {
        int nol = (0 == lines % 2) ? (lines + 1) : (lines); //number of lines

        int nposr = this.lines[PlayerOnLine].IsEven ? PlayerOnPos : PlayerOnPos + 1;
        return Jump(false, nposr, nol);
    }

    private BoxController Jump(bool left, int np, int lines)
    {
        //is the new pos invalid
        if (0 > np || np >= this.lines[PlayerOnLine + lines].BoxCount())
        {
            
            BoxController curretBox = this.lines[PlayerOnLine].GetBoxAt(PlayerOnPos);
            
            Vector2 curBoxPos = curretBox.transform.position;

            BoxController emptyBox = cache.GetObject("EMPTY_BOX").GetComponent<BoxController>();
            Debug.Log("empty object geted from cache: " + emptyBox.gameObject.tag);

            emptyBox.transform.position = new Vector2(curBoxPos.x + (left ? -curretBox.hsize : curretBox.hsize), curBoxPos.y + lines * HS);

            emptyBox.onLine = this.lines[PlayerOnLine + lines];
            
            return emptyBox;
        }

        PlayerOnLine += lines;

        // This must follow the PlayerOnLine change so that every row below the new row is moved to
        // Z_OFFSET_AFTER_PLAYER.
        UpdateLinesZPos();

        int curPos = PlayerOnPos;

        PlayerOnPos = np;

        BoxController newBox = GetBoxAtPlayer();

        if (newBox.isFallTrough)
        {
            newBox = cache.GetObject("EMPTY_BOX").GetComponent<BoxController>();

            BoxController curretBox = this.lines[PlayerOnLine - lines].GetBoxAt(curPos);
            
            Vector2 curBoxPos = curretBox.transform.position;

            newBox.transform.position = new Vector2(curBoxPos.x + (left ? -curretBox.hsize : curretBox.hsize), curBoxPos.y+lines*HS);
            newBox.onLine = this.lines[PlayerOnLine];
            newBox.onPos = np;
        }

        return newBox;
    }

    private void UpdateLinesZPos()
    {
        for(int i = 0; i < PlayerOnLine; i++)
        {
            BoxLineController curBox = lines[i];
            Vector3 pos = curBox.transform.position;
            pos.z = Z_OFFSET_AFTER_PLAYER;
            curBox.transform.position = pos;
        }
    }

    public BoxController JumpHorizontalBox(DynamicEnemyController dec,bool left){
		// Returns the shared BoxLineController.emptyBox at the row's ends, or when the enemy's row is
		// already removed from the list, so its isFallTrough is what tells the enemy to turn.
		int newOnPos=left?(dec.OnBox.onPos-1):(dec.OnBox.onPos+1);
		int onLine= lines.IndexOf(dec.onLine);
		if(0>onLine || 0>newOnPos || newOnPos>=lines[onLine].BoxCount() ){ //too fare away is also the same as empty
			return BoxLineController.emptyBox;
		}
		
		return lines[onLine].GetBoxAt(newOnPos);
	}

    public BoxController JumpDownBox(DynamicEnemyController dec, bool left)
    {
        int newOnPos = 0;
        if (left)
        {
            // Uses the same parity rule as JumpLeft and JumpRight, applied to the row below.
            newOnPos = dec.onLine.IsEven ? (dec.OnBox.onPos - 1) : dec.OnBox.onPos;
        }else
        {
            newOnPos = dec.onLine.IsEven ? (dec.OnBox.onPos) : (dec.OnBox.onPos + 1);
        }
        int lines = 1;
        int onLine = this.lines.IndexOf(dec.onLine);
        if(0 > onLine)
        {
            Debug.Log("on line is :" + onLine + " !!!");
            // Returns null, not an empty box, when the enemy's row is no longer in the list.
            return null;
        }

        //new pos to jump is upper than 0 and lower than last or the line is not deleted yet!
        if (0 > onLine - lines || 0 > newOnPos || newOnPos >= this.lines[onLine - lines].BoxCount()|| this.lines[onLine - lines].IsDisintigrating)
        { //too fare away is also the same as empty
            BoxController curretBox = this.lines[onLine].GetBoxAt(dec.OnBox.onPos);
            
            Vector2 curBoxPos = curretBox.transform.position;

            BoxController emptyBox = cache.GetObject("EMPTY_BOX").GetComponent<BoxController>();

            emptyBox.transform.position = new Vector2(curBoxPos.x + (left ? -curretBox.hsize : curretBox.hsize), curBoxPos.y - lines * HS);
            emptyBox.onLine = this.lines[onLine];
            emptyBox.onPos = dec.OnBox.onPos;
            return emptyBox;

        }

        int nol = onLine - lines;
        BoxController newBox = GetBoxAt(nol, newOnPos);
        
        if (newBox.isFallTrough)
        {
            BoxController old = dec.OnBox;

            Vector2 oldBoxPos = old.transform.position;
            newBox = cache.GetObject("EMPTY_BOX").GetComponent<BoxController>();
            newBox.transform.position = new Vector2(oldBoxPos.x + (left ? -old.hsize : old.hsize), oldBoxPos.y - lines * HS);
            newBox.onLine = this.lines[nol];
            newBox.onPos = newOnPos;
        }

        return newBox;
    }

    public BoxController JumpStraight(int lines)
    {
        // An even row count keeps parity, so the box index is unchanged; JumpStraight(1) and
        // JumpStraight(2) both move up 2 rows.
        int nol = (1 == lines % 2) ? (lines + 1) : (lines); //number of lines

        // Unlike Jump there is no bounds check, so the row at PlayerOnLine + nol must exist.
        PlayerOnLine += nol;

        UpdateLinesZPos();

        BoxController newBox = GetBoxAtPlayer();

        if (newBox.isFallTrough)
        {
            BoxController curretBox = this.lines[PlayerOnLine - nol].GetBoxAt(PlayerOnPos);

            Vector2 curBoxPos = curretBox.transform.position;

            newBox = cache.GetObject("EMPTY_BOX").GetComponent<BoxController>();
            newBox.transform.position = new Vector2(curBoxPos.x, curBoxPos.y + nol * HS);
            newBox.onLine = this.lines[PlayerOnLine];
            newBox.onPos = PlayerOnPos;
        }

        return newBox;
    }

    public void AddNewTile()
    {
        te.GenerateRandomTile(GetCurrentLinesCount() - PlayerOnLine);
    }

    public void RemoveZeroLine()
    {
        BoxLineController blc= lines[0];
        lines.RemoveAt(0);

        // Removing row 0 shifts every index down by one, so PlayerOnLine is decremented to stay on
        // the same row while playing.
        if(gc.IsPlaying && PlayerOnLine>0)
        {
            PlayerOnLine--;
        }

        // The row starts disintegrating only after leaving the list, so IndexOf lookups by enemies
        // on it return -1.
        blc.StartDisintegration();
    }

    public void DestroyCurrentLines()
    {
        for(int i=lines.Count-1;0<=i;i--)
        {
            lines[i].StartDisintegration();
            cache.PutBoxLine(lines[i]);
        }
        lines.Clear();
    }
    

    public BoxController GetBoxAtPlayer()
    {
        return GetBoxAt(PlayerOnLine, PlayerOnPos);
    }

    private BoxController GetBoxAt(int line, int pos)
    {
        return lines[line].GetBoxAt(pos);
    }

    public BoxLineController GetTopLine()
    {
        // Assumes at least one row is present; with an empty list the index is -1 and List throws.
        return lines[lines.Count - 1];
    }

    public BoxLineController GetLineAt(int line)
    {
        return lines[line];
    }
}
