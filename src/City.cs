/*
 * Drives three city gauges for public order, happiness and wealth from posters on the board. Each
 * frame it sums per-poster values from the semicolon-separated "Affiche" text resource into
 * preview texts. Every timerBase seconds it adds those same values, divided by 1000, to the
 * gauges. The gauges are then clamped to 0..1 and shown in UI images and percent texts, an FMOD
 * parameter follows them, and a sickness sound plays while wealth is low. A poster counts only
 * while its Place_The_Poster.onBoard is true, which MenuPosterCreator sets when the poster is
 * placed.
 */
using UnityEngine;
using UnityEngine.UI;

public class City : MonoBehaviour
{
    public Image contentPublicOrder;
    public Image contentHappiness;
    public Image contentWealth;

    /// <summary>
    /// These initial values only feed the first FMOD parameter value in Start, which then
    /// overwrites all three gauges with 0.7.
    /// </summary>
    public float fillAmountPublicOrder = 0.85f;
    public float fillAmountHappiness = 0.65f;
    public float fillAmountWealth = 0.85f;
    public string statePublicOrder;
    public string stateHappiness;
    public string stateWealth;
    /// <summary>
    /// Counts down by frame time; once it goes below zero, one tick of poster effects is applied
    /// and it is reset to timerBase.
    /// </summary>
    private float timer;
    public float timerBase = 5.0f;
    private string fileContent;
    private string[] lines;
    private int nbLine;
    char[] sepLine = { '\n' };
    char[] sepColumn = { ';' };

    private FMOD.Studio.EventInstance sonJauge; // va stocker l'événement à jouer
    private FMOD.Studio.EventInstance sonSick; // va stocker l'événement à jouer
    private FMOD.Studio.ParameterInstance param; // param qui nous permet de faire varier le son
    public Text plusotxt;
    public Text pluswtxt;
    public Text plushtxt;

    public Text plusotxtA;
    public Text pluswtxtA;
    public Text plushtxtA;
    /// <summary>
    /// Per-frame sums of the order, wealth and happiness columns over all on-board posters, reset
    /// to zero at the top of each Update.
    /// </summary>
    private float pluso;
    private float plusw;
    private float plush;




    // Start is called before the first frame update
    void Start()
    {
        // Row 0 is skipped as a header and the last row is also skipped by the loops in Update, so
        // data rows are lines[1] to lines[nbLine-2].
        fileContent = Resources.Load<TextAsset>("Affiche").text;
        lines = fileContent.Split(sepLine);
        nbLine = lines.Length;

        sonSick = FMODUnity.RuntimeManager.CreateInstance("event:/Foule malade"); // on envoi le chemin du son à jouer   
        sonJauge = FMODUnity.RuntimeManager.CreateInstance("event:/JAUGES"); // on envoi le chemin du son à jouer

        sonJauge.start(); // lance l'oreille
        sonJauge.getParameter("PARA01", out param);  // on lie le param au parametre du son pour jouer dessus
        // This runs before the gauges are reset below, so it uses the initialisers: (0.85 + 0.65)
        // / 2 = 0.75. Update replaces it on the first frame.
        param.setValue((fillAmountPublicOrder + fillAmountHappiness) / 2);


        timer = timerBase;
        fillAmountWealth = 0.7f;
        fillAmountPublicOrder = 0.7f;
        fillAmountHappiness = 0.7f;
        contentPublicOrder.color = new Color(0.1f, 0.7f, 0.2f);
        contentHappiness.color = new Color(0.1f, 0.7f, 0.2f);
        contentWealth.color = new Color(0.1f, 0.7f, 0.2f);



    }

    // Update is called once per frame
    void Update()
    {
        pluso = 0f;
        plusw = 0f;
        plush = 0f;
        // The average is inverted: order 0.7 and happiness 0.5 give 1 - 0.6 = 0.4, so the
        // parameter rises as those gauges fall. It uses last frame's clamped values.
        param.setValue(1 - ((fillAmountPublicOrder + fillAmountHappiness) / 2));
        GameObject[] objs = GameObject.FindGameObjectsWithTag("affichage");
        


        for (int i = 0; i < objs.Length; i++)
        {
            
            // Each data row needs at least five columns: name in 1, then integer order, happiness
            // and wealth in 2, 3 and 4 for int.Parse. Names get "(Clone)" appended because Unity
            // adds that suffix to instantiated objects.
            for (int x = 1; x < nbLine - 1; x++)
            {
                string[] line_Content = lines[x].Split(sepColumn);
                
                
                    if (objs[i].name == (line_Content[1] + "(Clone)"))
                    {

                        if (objs[i].GetComponent<Place_The_Poster>().onBoard)
                        {
                            plusw += int.Parse(line_Content[4]);
                            pluso += int.Parse(line_Content[2]);
                            plush += int.Parse(line_Content[3]);
                            
                        }
                    }
                    

                
            }
            
            
            
        }


        if (pluso > 0)
        {
            // Sums are in tenths of a percent, so a sum of 25 shows "+ 2.5 %". Zero shows "0 %"
            // and negatives carry their own minus sign.
            plusotxt.text = "+ " + pluso / 10 + " %";
        }
        else
        {
            plusotxt.text = pluso / 10 + " %";
        }

        if (plush > 0)
        {
            plushtxt.text = "+ " + plush / 10 + " %";
        }
        else
        {
            plushtxt.text = plush / 10 + " %";
        }

        if (plusw > 0)
        {
            pluswtxt.text = "+ " + plusw / 10 + " %";
        }
        else
        {
            pluswtxt.text = plusw / 10 + " %";
        }
                
            

        timer -= Time.deltaTime;
        if (timer < 0)
        {

            for (int i = 0; i < objs.Length; i++)
            {
                for (int x = 1; x < nbLine - 1; x++)
                {
                    string[] line_Content = lines[x].Split(sepColumn);

                    if (objs[i].name == (line_Content[1] + "(Clone)"))
                    {

                        if (objs[i].GetComponent<Place_The_Poster>().onBoard)
                        {
                            float wealthChange = int.Parse(line_Content[4]);
                            float orderChange = int.Parse(line_Content[2]);
                            float happinessChange = int.Parse(line_Content[3]);
                            // Dividing by 1000 matches the preview: a column value of 25 adds
                            // 0.025 to a 0..1 gauge, which the percent text shows as 2.5 points
                            // per tick.
                            fillAmountWealth += wealthChange / 1000;
                            fillAmountPublicOrder += orderChange / 1000;
                            fillAmountHappiness += happinessChange / 1000;


                        }
                    }



                }



            }
            // This is checked only on ticks and before this frame's clamping, so the sickness
            // sound can change at most once per timerBase seconds.
            if (fillAmountWealth < 0.2f)
            {
                sonSick.start();
            }
            else if (fillAmountWealth >= 0.2f)
            {
                sonSick.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
            }

            timer = timerBase;
        }
        // Clamping runs every frame after any tick, keeping all gauges in 0..1 even when several
        // posters push the same way.
        if (fillAmountPublicOrder > 1)
        {
            fillAmountPublicOrder = 1;
        }

        if (fillAmountPublicOrder < 0)
        {
            fillAmountPublicOrder = 0;
        }

        if (fillAmountHappiness > 1)
        {
            fillAmountHappiness = 1;
        }

        if (fillAmountHappiness < 0)
        {
            fillAmountHappiness = 0;
        }

        if (fillAmountWealth > 1)
        {
            fillAmountWealth = 1;
        }

        if (fillAmountWealth < 0)
        {
            fillAmountWealth = 0;
        }

        // Held keys force the gauges to 0, 0.5 or 1 after clamping. When several are held, the
        // later check wins, so i beats u and u beats y.
        if (Input.GetKey("y"))
        {
            fillAmountWealth = 0;
            fillAmountPublicOrder = 0;
            fillAmountHappiness = 0;
        }

        if (Input.GetKey("u"))
        {
            fillAmountWealth = 0.5f;
            fillAmountPublicOrder = 0.5f;
            fillAmountHappiness = 0.5f;
        }

        if (Input.GetKey("i"))
        {
            fillAmountWealth = 1;
            fillAmountPublicOrder = 1;
            fillAmountHappiness = 1;
        }


        contentPublicOrder.fillAmount = fillAmountPublicOrder;
        contentHappiness.fillAmount = fillAmountHappiness;
        contentWealth.fillAmount = fillAmountWealth;

        // Gauges are shown as whole percents, so 0.734 shows "73 %".
        plusotxtA.text = Mathf.Round(fillAmountPublicOrder * 100) + " %";
        pluswtxtA.text = Mathf.Round(fillAmountWealth * 100) + " %";
        plushtxtA.text = Mathf.Round(fillAmountHappiness * 100) + " %";



    }

    void OnDestroy()
    {
        // Stops both sounds with a fade-out, then releases the two instances created in Start.
        sonJauge.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        sonSick.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
        sonJauge.release();
        sonSick.release();
    }
}
