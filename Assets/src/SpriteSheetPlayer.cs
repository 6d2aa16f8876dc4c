/*
 * SpriteSheetData holds each animation's frame durations and sprite offset, parsed from a text
 * table into a static map by id. SpriteSheetPlayer steps a SpriteRenderer through a sprite array
 * using those durations. changeSprites installs new sprites and data, shows the first frame and
 * applies the offset. Update then adds elapsed time and moves to the next frame when the current
 * interval is reached, wrapping when looping and holding the last frame otherwise. pause freezes
 * stepping for a given number of seconds.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class SpriteSheetData
{
    public int id;

    public float offsetX;

    public float offsetY;

    //每一帧停留的时间（单位：秒）
    public float[] intervals;

    /// <summary>
    /// parse fills this with Dictionary.Add, so a repeated id throws ArgumentException; getData
    /// returns null for an unknown id.
    /// </summary>
    private static Dictionary<int, SpriteSheetData> s_datas = new Dictionary<int, SpriteSheetData>();

    //单帧播放数据
    private static SpriteSheetData s_singleFrameData;
    /// <summary>
    /// Fallback used by players with no data. Its single interval, 0, serves every frame, so every
    /// Update advances a frame.
    /// </summary>
    public static SpriteSheetData singleFrameData
    {
        get
        {
            if (s_singleFrameData == null)
            {
                s_singleFrameData = new SpriteSheetData();
                s_singleFrameData.id = 0;
                s_singleFrameData.intervals = new float[1];
            }
            return s_singleFrameData;
        }
    }

    public static SpriteSheetData getData(int id)
    {
        SpriteSheetData result;
        if (s_datas.TryGetValue(id, out result))
            return result;
        else
            return null;
    }

    public static void parse(string cfg)
    {
        string[] lines = TxtParser.readLines(cfg);
        // Row 0 is skipped as a header. Column 0 is the id, column 2 the list of intervals, and
        // column 3 the x and y offsets; column 1 is not read.
        for (int i = 1; i < lines.Length; i++)
        {
            SpriteSheetData data = new SpriteSheetData();
            List<string> columns = TxtParser.splitLine(lines[i]);
            data.id = int.Parse(columns[0]);
            List<string> intervals = TxtParser.splitLine(columns[2]);
            data.intervals = new float[intervals.Count];
            for (int j = 0; j < intervals.Count; j++)
            {
                // InvariantCulture makes "0.1" parse with a dot whatever the device locale.
                data.intervals[j] = float.Parse(intervals[j], CultureInfo.InvariantCulture);
            }
            List<string> offsets = TxtParser.splitLine(columns[3]);
            data.offsetX = float.Parse(offsets[0], CultureInfo.InvariantCulture);
            data.offsetY = float.Parse(offsets[1], CultureInfo.InvariantCulture);
            s_datas.Add(data.id, data);
        }
    }
}


//逐帧动画播放器
public class SpriteSheetPlayer : MonoBehaviour
{
    //序列帧资源句柄
    public Sprite[] sprites;

    //循环播放
    public bool loop;

    public SpriteSheetData ssdata;

    private float m_time;

    private int m_frame;

    private float m_interval;

    private SpriteRenderer render;

    //暂停播放的剩余时间，单位：秒
    private float m_pauseTime;

    private void Awake()
    {
        render = gameObject.GetComponent<SpriteRenderer>();
        if (render == null)
        {
            // Falls back to a renderer on a child, so the offset set in changeSprites moves that
            // child relative to this object.
            render = gameObject.GetComponentInChildren<SpriteRenderer>();
        }
    }

    private void Start()
    {
        if (ssdata == null)
        {
            ssdata = SpriteSheetData.singleFrameData;
        }
    }

    //获取当前播放的帧编号
    public int Frame
    {
        get
        {
            // Frame numbers are 1-based: the first sprite is frame 1.
            return m_frame + 1;
        }
    }

    //总帧数
    public int TotalFrame
    {
        get
        {
            return sprites.Length;
        }
    }

    //更换图像数据
    public void changeSprites(Sprite[] value, SpriteSheetData sd)
    {
        sprites = value;
        m_time = 0f;
        m_frame = 0;

        ssdata = sd;
        // sd needs at least one interval and value at least one sprite, because index 0 of each is
        // read directly.
        m_interval = ssdata.intervals[m_frame];
        Sprite sp = sprites[m_frame];
        render.sprite = sp;
        // Offsets are in pixels and are divided by pixelsPerUnit: an offset of 32 at 100 pixels
        // per unit moves the renderer 0.32 units.
        render.transform.localPosition = new Vector3(sd.offsetX / sp.pixelsPerUnit, sd.offsetY / sp.pixelsPerUnit, 0);
    }

    //更改对象在场景中的层
    public void setSortingLayer(string layerName)
    {
        render.sortingLayerName = layerName;
    }

    private void Update()
    {
        // Update does nothing until sprites are assigned.
        if (sprites == null)
            return;

        if (m_pauseTime > 0)
        {
            // Time spent paused is not added to m_time, so the current frame resumes with its
            // remaining duration.
            m_pauseTime -= Time.deltaTime;
            return;
        }

        m_time += Time.deltaTime;
        // At most one frame advances per Update; any extra time carries into the next interval.
        if (m_time >= m_interval)
        {
            m_time -= m_interval;
            m_frame++;
            if (loop)
            {
                if (m_frame >= sprites.Length)
                {
                    m_frame = 0;
                }
            }
            else
            {
                if (m_frame >= sprites.Length)
                {
                    // Without loop the player holds the last sprite, still taking one interval per
                    // step.
                    m_frame = sprites.Length - 1;
                }
            }
            // When there are fewer intervals than frames, the last interval serves the rest:
            // intervals {0.1, 0.2} over 4 frames give 0.1, 0.2, 0.2, 0.2.
            m_interval = ssdata.intervals[Mathf.Min(m_frame, ssdata.intervals.Length - 1)];
            render.sprite = sprites[m_frame];
        }
    }

    //暂停播放
    public void pause(float duration)
    {
        // Replaces any pause still running rather than adding to it.
        this.m_pauseTime = duration;
    }
}
