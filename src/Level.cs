/*
 * Holds one level's name, a texture path that is loaded on demand, its list of waves, and a
 * counter that selects the current wave. NextWave advances the counter, and IsFinalWave tells when
 * it is on the last wave.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Level
{
    [SerializeField]
    private List<EnemyWave> m_waves = new List<EnemyWave>();
    [SerializeField]
    private string m_graphicPath = string.Empty;
    [SerializeField]
    private string m_name = string.Empty;
    private Texture m_graphic;
    private int m_currentWaveNumber = 0;

    public Level()
    {
        // Starts with three default waves; LevelInfo.Load replaces the list with parsed ones.
        m_waves = new List<EnemyWave>(3);
        m_waves.Add(new EnemyWave());
        m_waves.Add(new EnemyWave());
        m_waves.Add(new EnemyWave());
    }

    #region Methods

    public void NextWave()
    {
        m_currentWaveNumber++;
    }

    #endregion Methods
    
    #region Properties
    public List<EnemyWave> Waves { get { return m_waves; } set { m_waves = value; } }
    /// <summary>
    /// Throws ArgumentOutOfRangeException once the counter passes the last index.
    /// </summary>
    public EnemyWave CurrentWave { get { return m_waves[m_currentWaveNumber]; } }
    public int CurrentWaveID { get { return m_currentWaveNumber; } }
    public Texture Graphic
    {
        get
        {
            if (m_graphic == null)
            {
                // Loads once and caches the result. A failed load leaves null and is retried on
                // the next read.
                m_graphic = Resources.Load(m_graphicPath) as Texture;
            }

            return m_graphic;
        }
    }
    public string GraphicPath { get { return m_graphicPath; } set { m_graphicPath = value; } }
    /// <summary>
    /// With three waves, this is true from counter 2 on.
    /// </summary>
    public bool IsFinalWave { get { return m_currentWaveNumber >= m_waves.Count - 1; } }
    public string Name { get { return m_name; } set { m_name = value; } }
    #endregion Properties
}
