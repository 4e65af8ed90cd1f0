using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All state lives in inspector fields and in statics read from InventoryMenu and PlayerScript, and
/// every visible property is rewritten every frame, so nothing carries over except CurrentBlock and
/// isColor.
/// </summary>
public class FakeArm : MonoBehaviour
{
    /// <summary>
    /// Each block sprite has two roles: it is a candidate value for CurrentBlock, and it is the
    /// texture drawn on the faces. Because the sprite chain in Update compares by reference, two
    /// fields holding the same asset would always resolve to whichever branch is tested first.
    /// </summary>
    public Sprite BlockGrass;
    public Sprite BlockGrassDirt;
    /// <summary>
    /// BlockGrassTop is never chosen as CurrentBlock; it is only written to the top face when grass
    /// is selected.
    /// </summary>
    public Sprite BlockGrassTop;
    public Sprite BlockCobbleStone;
    public Sprite BlockBrickStone;

    public Sprite BlockStoneSlab;
    public Sprite BlockSand;

    public Sprite Torch;
    public Sprite Door;
    public Sprite Ladder;

    public Sprite BlockGravel;
    public Sprite BlockStoneCoal;
    public Sprite BlockStoneSilver;
    public Sprite BlockStoneGold;

    public Sprite BlockBlack;
    public Sprite BlockWhite;
    public Sprite BlockRainbow;
    public Sprite BlockBrown;
    public Sprite BlockGrey;
    public Sprite BlockDarkBrown;
    public Sprite BlockGreen;
    public Sprite BlockLightGreen;
    public Sprite BlockRed;
    public Sprite BlockDarkRed;
    public Sprite BlockLightYellow;
    public Sprite BlockYellow;
    public Sprite BlockOrange;
    public Sprite BlockPink;
    public Sprite BlockPurple;
    public Sprite BlockBlue;
    public Sprite BlockLightBlue;
    public Sprite BlockGlass;
    public Sprite BlockWood;
    public Sprite BlockLeaves;
    public Sprite BlockOakPlank;
    public Sprite StairsWood;
    public Sprite StairsStone;
    public Sprite StairsStoneSlab;
    public Sprite StairsBrick;



    /// <summary>
    /// CurrentBlock starts as grass and is replaced only when SelectedBlockString matches a known
    /// name, so an unknown name keeps the last block on display.
    /// </summary>
    public Sprite CurrentBlock;
    /// <summary>
    /// These three renderers have their scale and sprite reassigned every frame, so edits made to
    /// them elsewhere last at most one frame.
    /// </summary>
    public SpriteRenderer left;
    public SpriteRenderer right;
    public SpriteRenderer top;

    /// <summary>
    /// isColor is true only for the 17 plain-colour entries, BlockBlack through BlockLightBlue. It
    /// selects a face scale of 1.6 instead of 0.8, which doubles their size.
    /// </summary>
    public bool isColor;

    public GameObject FakeDoor;
    public GameObject FakeLadder;
    public GameObject FakeTorch;

    public GameObject FakeWoodenStairs;
    public GameObject FakeStoneStairs;
    public GameObject FakeStoneSlabStairs;
    public GameObject FakeBrickStairs;


    void Start()
    {
        // Start runs before the first Update, so the display shows grass if the first selected
        // name matches nothing.
        CurrentBlock = BlockGrass;
    }
    /// <summary>
    /// time grows by the scaled frame time every frame and is never reset. Offset is the pitch in
    /// degrees around which the idle sway oscillates.
    /// </summary>
    public float time;
    public float Angle;
    public float Offset;

    public static bool walking;

    // Update is called once per frame
    void Update()
    {
            time += Time.deltaTime;
            // Transform.LookAt sets the world rotation, which replaces any sway pose from an
            // earlier frame while either button is held.
            if (CustomInput.GetButton("Remove") || CustomInput.GetButton("Place"))
            {
                transform.LookAt(PlayerScript.LookAt);
            }
            else if (Input.GetAxisRaw("Vertical") <= -0.5f || Input.GetAxisRaw("Vertical") >= 0.5f) 
            {
            // The threshold admits only axis values of magnitude 0.5 or more. The pitch
            // sin(t·10)·10 swings between -10 and +10 degrees about once every 0.63 s (2π/10).
            // Offset is not added here, and because realtimeSinceStartup ignores timeScale, the
            // sway continues while the game is paused.
            transform.localRotation = Quaternion.Euler(Mathf.Sin(Time.realtimeSinceStartup * 10) * 10, 0, 0);
            } else if (CustomInput.GetButtonUp("Remove") && CustomInput.GetButtonUp("Place"))
            {
                // This branch yields exactly the same pose as the final else. Pitch is Offset ± 10
                // degrees with a period of about 6.28 s; for example, an Offset of 20 moves
                // between 10 and 30 degrees.
                transform.localRotation = Quaternion.Euler(Offset + Mathf.Sin(Time.realtimeSinceStartup) * 10, 0, 0);
            }
            else
            {
                transform.localRotation = Quaternion.Euler(Offset + Mathf.Sin(Time.realtimeSinceStartup) * 10, 0, 0);
            }
            // The names are compared exactly and case-sensitively, and the first match wins. If
            // nothing matches, both CurrentBlock and isColor keep their values from the previous
            // frame.
            if (InventoryMenu.SelectedBlockString == "BlockGrass")
            {
            CurrentBlock = BlockGrass;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockGrassDirt")
            {
            CurrentBlock = BlockGrassDirt;
            isColor = false;
            }
            else if (InventoryMenu.SelectedBlockString == "BlockCobbleStone")
            {
            CurrentBlock = BlockCobbleStone;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockGlass")
            {
            CurrentBlock = BlockGlass;
            isColor = false;
        }  else if (InventoryMenu.SelectedBlockString == "BlockWood")
            {
            CurrentBlock = BlockWood;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockLeaves")
            {
            CurrentBlock = BlockLeaves;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockOakPlank")
            {
            CurrentBlock = BlockOakPlank;
            isColor = false;
        }
            else if (InventoryMenu.SelectedBlockString == "BlockBrickStone")
            {
            CurrentBlock = BlockBrickStone;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockStoneSlab")
            {
            CurrentBlock = BlockStoneSlab;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockSand")
            {
            CurrentBlock = BlockSand;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "Torch")
            {
            CurrentBlock = Torch;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "Door")
            {
            CurrentBlock = Door;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "Ladder")
            {
            CurrentBlock = Ladder;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockGravel")
            {
            CurrentBlock = BlockGravel;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockStoneCoal")
            {
            CurrentBlock = BlockStoneCoal;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockStoneSilver")
            {
            CurrentBlock = BlockStoneSilver;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockStoneGold")
            {
            CurrentBlock = BlockStoneGold;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "BlockBlack")
            {
            // The plain-colour group starts here and runs through BlockLightBlue; every other
            // entry sets isColor to false.
            CurrentBlock = BlockBlack;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockWhite")
            {
            CurrentBlock = BlockWhite;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockRainbow")
            {
            CurrentBlock = BlockRainbow;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockBrown")
            {
            CurrentBlock = BlockBrown;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockGrey")
            {
            CurrentBlock = BlockGrey;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockDarkBrown")
            {
            CurrentBlock = BlockDarkBrown;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockGreen")
            {
            CurrentBlock = BlockGreen;
            isColor = true;
        }
            else if (InventoryMenu.SelectedBlockString == "BlockLightGreen")
            {
            CurrentBlock = BlockLightGreen;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockRed")
            {
            CurrentBlock = BlockRed;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockDarkRed")
            {
            CurrentBlock = BlockDarkRed;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockLightYellow")
            {
            CurrentBlock = BlockLightYellow;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockYellow")
            {
            CurrentBlock = BlockYellow;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockOrange")
            {
            CurrentBlock = BlockOrange;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockPink")
            {
            CurrentBlock = BlockPink;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockPurple")
            {
            CurrentBlock = BlockPurple;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockBlue")
            {
            CurrentBlock = BlockBlue;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "BlockLightBlue")
            {
            CurrentBlock = BlockLightBlue;
            isColor = true;
        } else if (InventoryMenu.SelectedBlockString == "StairsWood")
            {
            // The stair names set CurrentBlock, but the face-sprite chain below has no stair case,
            // so the faces keep whatever they held before.
            CurrentBlock = StairsWood;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "StairsStone")
            {
            CurrentBlock = StairsStone;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "StairsStoneSlab")
            {
            CurrentBlock = StairsStoneSlab;
            isColor = false;
        } else if (InventoryMenu.SelectedBlockString == "StairsBrick")
            {
            CurrentBlock = StairsBrick;
            isColor = false;
        }

        // Both scales are assigned unconditionally, so switching from a colour block back to a
        // textured one restores the 0.8 size on that same frame.
        if (isColor)
        {
            left.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            right.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            top.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        } else
        {
            left.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            right.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            top.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }

        // Here the chosen sprite is copied onto the faces. Every block uses one sprite on all
        // three faces, except grass, whose top uses a separate sprite. When nothing matches, as
        // with Torch, Door, Ladder or a stair, the faces are left unchanged by this chain.
        if (CurrentBlock == BlockBlue)
            {
            left.sprite = BlockBlue;
            right.sprite = BlockBlue;
            top.sprite = BlockBlue;
        } else if (CurrentBlock == BlockLightBlue)
            {
            left.sprite = BlockLightBlue;
            right.sprite = BlockLightBlue;
            top.sprite = BlockLightBlue;
        } else if (CurrentBlock == BlockPurple)
            {
            left.sprite = BlockPurple;
            right.sprite = BlockPurple;
            top.sprite = BlockPurple;
        } else if (CurrentBlock == BlockPink)
            {
            left.sprite = BlockPink;
            right.sprite = BlockPink;
            top.sprite = BlockPink;
        } else if (CurrentBlock == BlockOrange)
            {
            left.sprite = BlockOrange;
            right.sprite = BlockOrange;
            top.sprite = BlockOrange;
        } else if(CurrentBlock == BlockYellow)
            {
            left.sprite = BlockYellow;
            right.sprite = BlockYellow;
            top.sprite = BlockYellow;
        } else if(CurrentBlock == BlockLightYellow)
            {
            left.sprite = BlockLightYellow;
            right.sprite = BlockLightYellow;
            top.sprite = BlockLightYellow;
        } else if(CurrentBlock == BlockDarkRed)
            {
            left.sprite = BlockDarkRed;
            right.sprite = BlockDarkRed;
            top.sprite = BlockDarkRed;
        } else if (CurrentBlock == BlockRed)
            {
            left.sprite = BlockRed;
            right.sprite = BlockRed;
            top.sprite = BlockRed;
        } else if(CurrentBlock == BlockGreen)
            {
            left.sprite = BlockGreen;
            right.sprite = BlockGreen;
            top.sprite = BlockGreen;
        } else if(CurrentBlock == BlockLightGreen)
            {
            left.sprite = BlockLightGreen;
            right.sprite = BlockLightGreen;
            top.sprite = BlockLightGreen;
        } else if (CurrentBlock == BlockDarkBrown)
            {
            left.sprite = BlockDarkBrown;
            right.sprite = BlockDarkBrown;
            top.sprite = BlockDarkBrown;
        } else if (CurrentBlock == BlockGrey)
            {
            left.sprite = BlockGrey;
            right.sprite = BlockGrey;
            top.sprite = BlockGrey;
        } else if (CurrentBlock == BlockBrown)
            {
            left.sprite = BlockBrown;
            right.sprite = BlockBrown;
            top.sprite = BlockBrown;
        } else if (CurrentBlock == BlockRainbow)
            {
            left.sprite = BlockRainbow;
            right.sprite = BlockRainbow;
            top.sprite = BlockRainbow;
        } else if (CurrentBlock == BlockWhite)
            {
            left.sprite = BlockWhite;
            right.sprite = BlockWhite;
            top.sprite = BlockWhite;
        } else if(CurrentBlock == BlockBlack)
            {
            left.sprite = BlockBlack;
            right.sprite = BlockBlack;
            top.sprite = BlockBlack;
        } else if(CurrentBlock == BlockStoneGold)
            {
            left.sprite = BlockStoneGold;
            right.sprite = BlockStoneGold;
            top.sprite = BlockStoneGold;
        } else if(CurrentBlock == BlockStoneSilver)
            {
            left.sprite = BlockStoneSilver;
            right.sprite = BlockStoneSilver;
            top.sprite = BlockStoneSilver;
        } else if(CurrentBlock == BlockStoneCoal)
            {
            left.sprite = BlockStoneCoal;
            right.sprite = BlockStoneCoal;
            top.sprite = BlockStoneCoal;
        } else if(CurrentBlock == BlockGravel)
            {
            left.sprite = BlockGravel;
            right.sprite = BlockGravel;
            top.sprite = BlockGravel;
        }
        else if(CurrentBlock == BlockSand)
            {
            left.sprite = BlockSand;
            right.sprite = BlockSand;
            top.sprite = BlockSand;
         }
        else if(CurrentBlock == BlockStoneSlab)
           {
            left.sprite = BlockStoneSlab;
            right.sprite = BlockStoneSlab;
            top.sprite = BlockStoneSlab;
        } else if(CurrentBlock == BlockBrickStone)
            {
            left.sprite = BlockBrickStone;
            right.sprite = BlockBrickStone;
            top.sprite = BlockBrickStone;
        } else if(CurrentBlock == BlockOakPlank)
            {
            left.sprite = BlockOakPlank;
            right.sprite = BlockOakPlank;
            top.sprite = BlockOakPlank;
        }
        else if(CurrentBlock == BlockLeaves)
            {
            left.sprite = BlockLeaves;
            right.sprite= BlockLeaves;
            top.sprite = BlockLeaves;
        }
        else if(CurrentBlock == BlockWood)
            {
            left.sprite = BlockWood;
            right.sprite = BlockWood;
            top.sprite = BlockWood;
        }
        else if(CurrentBlock == BlockGlass)
            {
            left.sprite = BlockGlass;
            right.sprite = BlockGlass;
            top.sprite = BlockGlass;
        }
        else if(CurrentBlock == BlockCobbleStone)
            {
            left.sprite = BlockCobbleStone;
            right.sprite = BlockCobbleStone;
            top.sprite = BlockCobbleStone;
        }
        else if(CurrentBlock == BlockGrass)
            {
            left.sprite = BlockGrass;
            right.sprite = BlockGrass;
            // Grass is the only case with a different top: the sides show BlockGrass and the top
            // shows BlockGrassTop.
            top.sprite = BlockGrassTop;
            }
        else if(CurrentBlock == BlockGrassDirt)
            {
            left.sprite = BlockGrassDirt;
            right.sprite = BlockGrassDirt;
            top.sprite = BlockGrassDirt;
            }


        if(CurrentBlock == Ladder)
            {
                left.sprite = null;
                right.sprite = null;
                top.sprite = null;
                FakeLadder.SetActive(true);
            }
        else
            {
                FakeLadder.SetActive(false);
            }
        if(CurrentBlock == Door)
            {
                left.sprite = null;
                right.sprite = null;
                top.sprite = null;
                FakeDoor.SetActive(true);
            }
        else
            {
                FakeDoor.SetActive(false);
            }
        if (CurrentBlock == Torch)
            {
                left.sprite = null;
                right.sprite = null;
                top.sprite = null;
                FakeTorch.SetActive(true);
            }
        else
            {
                FakeTorch.SetActive(false);
            }


        if(InventoryMenu.currentSlot == 13) //wooden stairs
            {
                left.sprite = null;
                right.sprite = null;
                top.sprite = null;
                FakeWoodenStairs.SetActive(true);
            }
        else
            {
                FakeWoodenStairs.SetActive(false);
            }
        // Brick is tested before stone and stone slab, but the order has no effect because only
        // one slot value can match.
        if (InventoryMenu.currentSlot == 16) //brick stairs
            {
                left.sprite = null;
                right.sprite = null;
                top.sprite = null;
                FakeBrickStairs.SetActive(true);
            }
        else
            {
                FakeBrickStairs.SetActive(false);
            }
        if (InventoryMenu.currentSlot == 14) //stone stairs
            {
                left.sprite = null;
                right.sprite = null;
                top.sprite = null;
                FakeStoneStairs.SetActive(true);
            }
        else
            {
                FakeStoneStairs.SetActive(false);
            }
        if (InventoryMenu.currentSlot == 15) //stone slab stairs
            {
                left.sprite = null;
                right.sprite = null;
                top.sprite = null;
                FakeStoneSlabStairs.SetActive(true);
            }
        else
            {
                FakeStoneSlabStairs.SetActive(false);
            }

        if(InventoryMenu.currentSlot == 37) //hoe
            {
                left.sprite = BlockGrassDirt;
                right.sprite = BlockGrassDirt;
                top.sprite = BlockGrassDirt;
            }
    }
}
