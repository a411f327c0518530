/*
 * Scrolls a row of random tree sprites and one cloud across an NGUI panel, with sizes taken from
 * the root's manual width and height. Start lays out five trees from left to right and creates the
 * cloud. Each frame, unless Common.STOP_FLAG is set, every child of parent slides left. Any child
 * that passes -width/1.5 is given a new sprite and moved just right of the last placed tree.
 * pre_Xpos and pre_Width carry that last position and width between calls.
 */
using UnityEngine;

public class TreeManager : MonoBehaviour {
    public string[] tree;
    public Transform parent;
    public GameObject treeObject;
    public float pre_Xpos;
    /// <summary>
    /// This is the doubled width of the last tree made by initTree. A value of 0 means no tree has
    /// been placed yet, and then getPosition uses pre_Xpos unchanged.
    /// </summary>
    public float pre_Width;
    public Vector2 manual;
    public GameObject cloudObject;
    public string[] cloud;
    /// <summary>
    /// A value of -1 means the cloud starts off the left edge and moves right; 1 means the reverse.
    /// </summary>
    public int cloudDir;
	
	void Start () {
        manual.x = parent.GetComponent<UIPanel>().root.manualWidth;
        manual.y = parent.GetComponent<UIPanel>().root.manualHeight;

        pre_Xpos = Random.Range(-manual.x/2,-manual.x/4);
        pre_Width = 0f;

        for (int i = 0; i < 5; i++)
        {
            initTree();
        }

        InitCloud();
	}

    public void initTree()
    {
        int num = Random.Range(0, tree.Length);
        treeObject.GetComponent<UISprite>().spriteName = tree[num];
        GameObject g = Instantiate(treeObject,Vector3.zero,Quaternion.identity)as GameObject;
        g.transform.parent = this.parent;
        g.transform.localScale = new Vector3(2.0f, 2.0f, 1f);
        g.transform.localPosition = getPosition();

        // The width is doubled to match the 2x local scale. getPosition runs before this line, so
        // each tree is spaced by the previous tree's width.
        pre_Width = g.GetComponent<UISprite>().width*2;
    }

    public Vector3 getPosition()
    {
        float x_pos = 0f;
        if (pre_Width == 0f)
        {
            x_pos = pre_Xpos;
        }
        else
        {
            // Example: with pre_Xpos at -500 and pre_Width at 200, x falls between -300 and -250,
            // and that x becomes the new pre_Xpos.
            x_pos = pre_Xpos+pre_Width+Random.Range(0f,pre_Width/4);
            pre_Xpos = x_pos;
        }

        float y_pos = Random.Range(-manual.y / 8, manual.y / 7);

        return new Vector3(x_pos,y_pos,0f);
    }
	
	// Update is called once per frame
	void Update () {
        if (Common.STOP_FLAG)
            return;
        MountMoving();
        movingCloud();	
	}

    public void MountMoving()
    {
        if (Common.SPEED != 0)
        {
            foreach (Transform child in parent)
            {
                child.localPosition = new Vector3(child.localPosition.x - (Common.SPEED / 4) * Time.deltaTime,
                    child.localPosition.y, child.localPosition.z);

                // Recycled trees are spaced using the pre_Width left by the last initTree call,
                // not their own new width.
                if (child.localPosition.x < -manual.x / 1.5)
                {
                    int num = Random.Range(0, tree.Length);
                    child.GetComponent<UISprite>().spriteName = tree[num];
                    child.localPosition = getPosition();
                }
            }
            // Shifting pre_Xpos by the same amount as the trees keeps it on the rightmost placed
            // tree.
            pre_Xpos = pre_Xpos - (Common.SPEED / 4) * Time.deltaTime;
        }
    }

    public void InitCloud()
    {
        int num = Random.Range(0, cloud.Length);
        cloudObject.GetComponent<UISprite>().spriteName = cloud[num];
        cloudObject.GetComponent<UISprite>().MakePixelPerfect();
        GameObject g = Instantiate(cloudObject, Vector3.zero, Quaternion.identity) as GameObject;
        // The cloud is parented above the tree panel, so the loop in MountMoving over parent's
        // children never moves it.
        g.transform.parent = this.parent.parent;
        g.transform.localScale = new Vector3(2f, 2f, 1f);
        g.transform.localPosition = getCloudPos();
    }

    public Vector3 getCloudPos()
    {
        Vector3 pos;
        // Random.Range(0,10) returns 0 to 9, so each side has an even chance.
        if (Random.Range(0,10)<5)
        {
            cloudDir = -1;
            pos.x = -manual.x / 2-cloudObject.GetComponent<UISprite>().width/1.4f;
        }
        else
        {
            cloudDir = 1;
            pos.x = manual.x / 2+cloudObject.GetComponent<UISprite>().width/1.4f;
        }

        pos.y = Random.Range(manual.y/4, manual.y/2);

        pos.z = 0f;

        return pos;
    }

    public void movingCloud()
    {
        Transform cloud_obj = GameObject.FindGameObjectWithTag("cloud").transform;
        cloud_obj.localPosition = new Vector3(cloud_obj.localPosition.x - cloudDir * Time.deltaTime * Common.CLOUD_SPEED,
                cloud_obj.localPosition.y, 0);

        if (cloudDir == -1 && cloud_obj.localPosition.x>=manual.x/1.4f)
        {
            resetCloud(cloud_obj);
            return;
        }

        if (cloudDir == 1 && cloud_obj.localPosition.x <= -manual.x / 1.4f)
        {
            resetCloud(cloud_obj);
        }
    }

    public void resetCloud(Transform cloud_obj)
    {
        cloud_obj.GetComponent<UISprite>().spriteName = cloud[Random.Range(0, cloud.Length)];
        cloud_obj.GetComponent<UISprite>().MakePixelPerfect();
        cloud_obj.localScale = new Vector3(2f, 2f, 1f);
        cloud_obj.localPosition = getCloudPos();
    }
}
