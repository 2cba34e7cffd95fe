/*
 * Lays out a row of block sprites along the bottom-left of the UICamera view, shows a count on
 * each, and pulses a block's scale when its count changes. Init loads starting counts from
 * Controller. CollectBlock increments one count, and UpdateBlockNum relabels that block and sets
 * it to Expand. Update lays the row out again and steps each block from Expand to UnExpand and
 * back to Static. SaveData gives Controller only the difference between the current and the stored
 * counts.
 */
using UnityEngine;

public class BlockManager : MonoBehaviour {

    public enum BlockState
    {
        Static,
        Expand,
        UnExpand,
    }

    public SimpleSprite[] blocks;
    public SpriteText[] colorNums;
    /// <summary>
    /// Per-block animation state, indexed like blocks and colorNums; UpdateScale walks this array,
    /// so its length sets how many blocks animate.
    /// </summary>
    public BlockState[] blockState;

    public float orginScale;
    public float destScale;

    public float leftInterval;
    public float downInterval;
    public float blockInterval;
    public float scaleSpeed;

    private float viewHeight;
    private float viewWidth;

    /// <summary>
    /// Six counters, one per colour; null until Init runs, and CollectBlock ignores calls made
    /// before then.
    /// </summary>
    private int[] collectedBlocks;
	void Start () {
        viewHeight = GameObject.Find("UICamera").GetComponent<Camera>().orthographicSize;
        viewWidth = viewHeight * Screen.width / Screen.height;

        // Starts at the view's bottom-left plus the margins. Each block is centred half its scaled
        // size right and up from curPos, and curPos then moves right by the block's width plus
        // blockInterval.
        Vector3 curPos = new Vector3(-viewWidth + leftInterval, -viewHeight + downInterval, 0);
        for (int i = 0; i < blocks.Length; ++i)
        {
            blocks[i].transform.localScale = new Vector3(orginScale, orginScale, 1);

            Vector2 size = new Vector2(blocks[i].transform.localScale.x * blocks[i].width, blocks[i].transform.localScale.x * blocks[i].height);
            Vector3 position = new Vector3(curPos.x + size.x * 0.5f, curPos.y + size.y * 0.5f, 0);

            blocks[i].transform.localPosition = position;

            curPos.x += size.x + blockInterval;
        }		
        Init();
	}

    public void Init()
    {
        collectedBlocks = new int[6];

        int[] previousCollectedBlock = Controller.GetCollectedBlock();
        // With no stored counts, the counters stay at zero and the labels are left as they are.
        if (previousCollectedBlock == null)
            return;
     
        for (int i = 0; i < previousCollectedBlock.Length; ++i)
            collectedBlocks[i] = previousCollectedBlock[i];

        for (int i = 0; i < collectedBlocks.Length; ++i)
            colorNums[i].Text = string.Empty + collectedBlocks[i];
    }

    public void UpdateBlockNum(int index, int num)
    {
        colorNums[index].Text = string.Empty + num;
        blockState[index] = BlockState.Expand;
    }

    public void CollectBlock(int index)
    {
        if (collectedBlocks == null)
            return;

        collectedBlocks[index]++;
        UpdateBlockNum(index, collectedBlocks[index]);
    }

    public int[] GetCollectedBlock()
    {
        return collectedBlocks;
    }

    public void SaveData()
    {
        int[] previousCollectedBlock = Controller.GetCollectedBlock();
        if(previousCollectedBlock == null)
            return;

        // Reports only the gain since Init: a stored 4 and a current 7 pass 3 for that colour.
        for (int i = 0; i < collectedBlocks.Length; ++i)
            Controller.CollectBlock(i, collectedBlocks[i] - previousCollectedBlock[i]);
    }

    void Update()
    {
        // The layout is redone every frame because a growing block gets wider, so its neighbours
        // shift to keep the blockInterval gaps.
        Vector3 curPos = new Vector3(-viewWidth + leftInterval, -viewHeight + downInterval, 0);
        for (int i = 0; i < blocks.Length; ++i)
        {
            Vector2 size = new Vector2(blocks[i].transform.localScale.x * blocks[i].width, blocks[i].transform.localScale.x * blocks[i].height);
            Vector3 position = new Vector3(curPos.x + size.x * 0.5f, curPos.y + size.y * 0.5f, 0);

            blocks[i].transform.localPosition = position;

            curPos.x += size.x + blockInterval;
        }

        UpdateScale();
    }

    private void UpdateScale()
    {
        for (int i = 0; i < blockState.Length; ++i)
        {
            switch (blockState[i])
            {
                case BlockState.Static:
                    break;
                case BlockState.Expand:
                    ExpandBlock(i);
                    break;
                case BlockState.UnExpand:
                    UnExpandBlock(i);
                    break;
                default:
                    break;
            }

        }
    }

    private void ExpandBlock(int index)
    {
        float curScale = blocks[index].transform.localScale.x;

        curScale += Time.deltaTime * scaleSpeed;
        
        // Growth stops at destScale and flips to UnExpand, which shrinks back to orginScale and
        // then goes Static. With orginScale 1, destScale 1.5 and scaleSpeed 2, the block grows for
        // a quarter second and shrinks for another.
        if (curScale > destScale)
        {
            curScale = destScale;
            blockState[index] = BlockState.UnExpand;
        }

        blocks[index].transform.localScale = new Vector3(curScale, curScale, 1);
    }

    private void UnExpandBlock(int index)
    {
        float curScale = blocks[index].transform.localScale.x;

        curScale -= Time.deltaTime * scaleSpeed;

        if (curScale < orginScale)
        {
            curScale = orginScale;
            blockState[index] = BlockState.Static;
        }

        blocks[index].transform.localScale = new Vector3(curScale, curScale, 1);
    }
}
