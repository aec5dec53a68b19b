/*
 * Casts a laser from this object's forward axis every frame. When the laser strikes a named face
 * of a body that has ZheSheLv_S, it traces refraction and total internal reflection through that
 * body one segment at a time. RayDetection resets the segment counters, reads the body's index and
 * hands off to ZheSheLine. ZheSheLine keeps looping while each segment hits a new face, and for
 * each face it places beam, normal, arc and text objects, reusing any it finds by name and
 * parenting new ones under the root object. JiGuangNumber and FZXNumber index the shared arrays,
 * and RayDetection then destroys everything above the current counts, using high-water marks kept
 * across frames.
 */
using UnityEngine;
using Valve.VR;

/*
此脚本放置在激光物体上
*/
public partial class _GUangXian_S : MonoBehaviour {
    private GameObject ParentGamobj;

    //控制整体清晰度
    public float scale;

    private ZheSheLv_S ObjZheSheLv_S;
    /// <summary>
    /// Index 0 holds this object itself, set in Awake; refracted or reflected segments fill indices
    /// 1 upward.
    /// </summary>
    private GameObject[] JiGuangClone; //所有激光束
    private float length; //激光长度
    private float angle; //偏折角

    private float Angle_R; //入射角
    private float Angle_Z; //折射角
    private float N; //折射率
    /// <summary>
    /// ZheSheLine resets this to 1 and adds 1 after each finished segment, so its loop runs until
    /// an iteration leaves early through continue.
    /// </summary>
    public int nReflections; //光线折射次数

    //激光标号
    private int JiGuangNumber;

    //法线标号
    private int FZXNumber;

    //在该函数起点末尾时记录该激光束个数
    private int JiGuangNumberEnd;

    //用于在该子类内销毁已创建的法线
    private int FZXNumberEnd;

    //用于判断上一次碰撞与该次碰撞是否为同一对象
    private string Hit_name;

    private string Hit_father;

    //用于判断是否绘制折射率文本及折射线和折射角文本
    public bool FZXBool;

    //用于判断全反射
    private bool IsQuanFanShe;

    //法向光线
    private Ray Normal_Ray;

    //入射反射半光线
    private Ray R_Half_Ray;

    //折射反射整条光线
    private Ray R_Ray;

    //折射半光线
    private Ray F_Half_Ray;

    //折射整条光线
    private Ray F_Ray;
    //绘制弧线的点（第二阶贝塞尔曲线）
    private int LineSize = 20;
    //画弧变量
    private GameObject[] AngleLine_R;
    private GameObject[] AngleLine_F;

    //过激光与平面碰撞点的垂直于该碰撞平面的法线
    private GameObject[] NormalLine;
    private GameObject[] R_Text;
    private GameObject[] F_Text;
    //入射角、折射角文本
    private TextMesh[] R_text;
    private TextMesh[] F_text;
    //用于绘制贝塞尔曲线
    private LineRenderer[] AngleLineRenderer_R;
    private LineRenderer[] AngleLineRenderer_F;
    /// <summary>
    /// Three points of a quadratic curve near the hit point: one on the normal, one on the angle
    /// bisector and one on the ray.
    /// </summary>
    private Vector3[] controlPoints_R = new Vector3[3];
    private Vector3[] controlPoints_F = new Vector3[3];
    /// <summary>
    /// inDirection is the travel direction of the next segment, Hit_Point is where that segment
    /// starts, and Ray_star is the origin of the next raycast.
    /// </summary>
    private Vector3 inDirection, Hit_Point, Ray_star, AngleRay_R, AngleRay_F;
    private Vector3 Pos0_R, Pos1_R, Pos2_R, Pos0_F, Pos1_F, Pos2_F;

    private Ray ray;
    private RaycastHit hit;
    /// <summary>
    /// Built in RayDetection from three layers; every raycast passes ~Mask, so colliders on those
    /// layers are skipped.
    /// </summary>
    private LayerMask Mask;
    private GameObject gmeObjMain;

    /// <summary>
    /// Appends Lab3D.ObjNameNO to this object's name and then increments it, so the name is unique.
    /// Every helper is named from this, which lets each laser find only its own objects with
    /// GameObject.Find.
    /// </summary>
    private void Awake() {
        nReflections = 1;
        gmeObjMain = gameObject;
        gmeObjMain.name = gameObject.name + Lab3D.ObjNameNO++;
        JiGuangClone[JiGuangNumber] = gmeObjMain;
    }

    // Use this for initialization
    private void Start() {
        // Every helper created below is parented to this root object.
        ParentGamobj = Lab3D.GetRootGameObjectFormChild(gameObject, 1);
    }

    // Update is called once per frame
    private void Update() {
        // Rebuilds the whole beam path from scratch each frame.
        RayDetection();
    }

    //沿激光路径计算折射与全反射，并绘制激光、法线、角度弧线和角度文本
    public void ZheSheLine(float ZSL, Vector3 StarPos) {
        // The loop ends on the first iteration that reaches a continue, because only a completed
        // iteration raises nReflections.
        nReflections = 1;
        for(int i = 0; i < nReflections; i++) {
            float rText; //入射角文本数值
            float fText; //折射角文本数值
            if(i == 0) {
                //光线从外部射入折射物体
                if(!Physics.Raycast(ray, out hit, 1000, ~Mask)) {
                    continue;
                }
                // TSF passes this check, but RayDetection only calls ZheSheLine for the other five
                // names.
                if(hit.collider.name != "Front" &&
                    hit.collider.name != "Back" &&
                    hit.collider.name != "Left" &&
                    hit.collider.name != "Right" &&
                    hit.collider.name != "Top" &&
                    hit.collider.name != "TSF") {
                    continue;
                }
                //求碰撞距离
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                //入射光线的反方向
                Vector3 backDir = StarPos - hit.point;
                // Snell's law entering the body. For example, 30° incidence with an index of 1.5
                // gives sin 0.5 / 1.5 = 0.333, so the refraction angle is 19.47°, and angle
                // becomes 30 − 19.47 = 10.53°.
                float refractAngle = Mathf.Asin(Mathf.Sin(Vector3.Angle(backDir, hit.normal) * Mathf.Deg2Rad) / ZSL) * Mathf.Rad2Deg;
                Angle_R = Vector3.Angle(backDir, hit.normal);
                Angle_Z = refractAngle;
                angle = Vector3.Angle(backDir, hit.normal) - refractAngle;
                //求折射方向
                inDirection = Vector3.RotateTowards(-backDir, -hit.normal, angle * Mathf.Deg2Rad, 0);
                //使得下一个激光继续碰撞不和这一个激光碰撞
                Ray_star = ray.GetPoint(Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point) + 0.0001f);
                //设置激光点为碰撞点
                Hit_Point = hit.point;
                Hit_name = hit.collider.name;
                // Both counters advance before anything is drawn, so helper index 0 is never used
                // and the first normal, arcs and texts sit at index 1.
                JiGuangNumber++;
                FZXNumber++;
                //角度射线
                AngleRay_R = Vector3.RotateTowards(backDir, hit.normal, Vector3.Angle(backDir, hit.normal) * Mathf.Deg2Rad / 2f, 0);
                AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, refractAngle / 2f * Mathf.Deg2Rad, 0);
                //求出经过碰撞点垂直于碰撞面的法线
                Normal_Ray = new Ray(hit.point, hit.normal);
                R_Half_Ray = new Ray(hit.point, AngleRay_R);
                R_Ray = new Ray(hit.point, backDir);
                F_Half_Ray = new Ray(hit.point, AngleRay_F);
                F_Ray = new Ray(hit.point, inDirection);
                //求贝塞尔曲线的控制点
                Pos0_R = Normal_Ray.GetPoint(0.05f);
                Pos1_R = R_Half_Ray.GetPoint(0.06f);
                Pos2_R = R_Ray.GetPoint(0.05f);
                Pos0_F = Normal_Ray.GetPoint(-0.05f);
                Pos1_F = F_Half_Ray.GetPoint(0.06f);
                Pos2_F = F_Ray.GetPoint(0.05f);
                rText = Angle_R;
                fText = Angle_Z;
            } else {
                //光线在折射物体内部继续传播
                if(!Physics.Raycast(ray, out hit, 1000, ~Mask)) {
                    // Nothing lies ahead, so the exit segment is drawn at full length and tracing
                    // stops.
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
                    continue;
                }
                if(hit.collider.name != "Front" &&
                    hit.collider.name != "Back" &&
                    hit.collider.name != "Left" &&
                    hit.collider.name != "Right" &&
                    hit.collider.name != "Top" &&
                    hit.collider.name != "TSF") {
                    //求碰撞距离
                    length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                    JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                    continue;
                }
                // Hitting the same-named face again ends the trace.
                if(Hit_name == hit.collider.name) {
                    continue;
                }
                //求碰撞距离
                length = Vector3.Distance(Hit_Point, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                // Snell's law leaving the body. With an index of 1.5, an internal angle of 19.47°
                // gives 0.333 × 1.5 = 0.5, so outAngle is 30° and angle is 10.53°.
                float sinIn = Mathf.Sin(Vector3.Angle(-inDirection, hit.normal) * Mathf.Deg2Rad);
                float outAngle = Mathf.Asin(sinIn * ZSL) * Mathf.Rad2Deg;
                angle = outAngle - Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                R_Ray = new Ray(hit.point, -inDirection);
                //判断全反射
                if(sinIn * ZSL > 1f) {
                    IsQuanFanShe = true;
                    // Turning the ray by 180 − 2θ toward the normal mirrors it; at 45° that is a
                    // 90° turn.
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, (180 - 2 * Vector3.Angle(-inDirection, hit.normal)) * Mathf.Deg2Rad, 0);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (2f * (90f - Mathf.Asin(sinIn) * Mathf.Rad2Deg) + Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2f) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, hit.normal, Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2f * Mathf.Deg2Rad, 0);
                } else if(sinIn * ZSL != 1f) {
                    IsQuanFanShe = false;
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, angle * Mathf.Deg2Rad, 0);
                    AngleRay_R = Vector3.RotateTowards(-inDirection, hit.normal, (Mathf.Asin(sinIn) * Mathf.Rad2Deg / 2f + angle) * Mathf.Deg2Rad, 0);
                    AngleRay_F = Vector3.RotateTowards(inDirection, -hit.normal, outAngle / 2f * Mathf.Deg2Rad, 0);
                }
                // A reflected ray heads back into the body, so it starts at the hit point; the
                // Hit_name check stops the same face from counting twice.
                if(IsQuanFanShe) {
                    Ray_star = hit.point;
                } else {
                    //使得下一个激光继续碰撞不和这一个激光碰撞
                    Ray_star = ray.GetPoint(Vector3.Distance(Hit_Point, hit.point) + 0.0001f);
                }
                //记录碰撞对象
                Hit_name = hit.collider.name;
                //设置激光点为碰撞点
                Hit_Point = hit.point;
                JiGuangNumber++;
                FZXNumber++;
                //求出经过碰撞点垂直于碰撞面的法线
                Normal_Ray = new Ray(hit.point, hit.normal);
                R_Half_Ray = new Ray(hit.point, AngleRay_R);
                F_Half_Ray = new Ray(hit.point, AngleRay_F);
                F_Ray = new Ray(hit.point, inDirection);
                //求贝塞尔曲线的控制点
                Pos0_R = Normal_Ray.GetPoint(0.05f);
                Pos1_R = R_Half_Ray.GetPoint(0.06f);
                Pos2_R = R_Ray.GetPoint(0.05f);
                // For reflection, both arcs lie on the outward half of the normal.
                if(IsQuanFanShe) {
                    Pos0_F = Normal_Ray.GetPoint(0.05f);
                } else {
                    Pos0_F = Normal_Ray.GetPoint(-0.05f);
                }
                Pos1_F = F_Half_Ray.GetPoint(0.06f);
                Pos2_F = F_Ray.GetPoint(0.05f);
                // Both texts show degrees; for reflection the second angle equals the incidence
                // angle.
                rText = Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                if(IsQuanFanShe) {
                    fText = Mathf.Asin(sinIn) * Mathf.Rad2Deg;
                } else {
                    fText = outAngle;
                }
            }

            //绘制入射角弧线
            AngleLine_R[FZXNumber] = GameObject.Find(gameObject.name + "_AngleLine_R" + FZXNumber);
            if(AngleLine_R[FZXNumber] == null) {
                AngleLine_R[FZXNumber] = Instantiate(Resources.Load("HuXian")) as GameObject;
                AngleLine_R[FZXNumber].name = gameObject.name + "_AngleLine_R" + FZXNumber;
                AngleLine_R[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            AngleLineRenderer_R[FZXNumber] = AngleLine_R[FZXNumber].GetComponent<LineRenderer>(); //用于贝塞尔曲线的渲染设置
            // LineSize + 1 = 21 vertices, matching the 21 points Subline_R writes.
            AngleLineRenderer_R[FZXNumber].SetVertexCount(LineSize + 1);
            controlPoints_R[0] = Pos0_R;
            controlPoints_R[1] = Pos1_R;
            controlPoints_R[2] = Pos2_R;
            Subline_R();

            //入射角文本
            R_Text[FZXNumber] = GameObject.Find(gameObject.name + "_R" + FZXNumber);
            if(R_Text[FZXNumber] == null) {
                R_Text[FZXNumber] = Instantiate(Resources.Load("TextObj_R")) as GameObject;
                R_Text[FZXNumber].name = gameObject.name + "_R" + FZXNumber;
                // The TextMesh is looked up only when the object is created; later frames reuse
                // this cached reference.
                R_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(R_Text[FZXNumber], "Text").GetComponent<TextMesh>();
            }
            R_Text[FZXNumber].transform.position = controlPoints_R[1];
            if(R_Text[FZXNumber].transform.parent == null) {
                R_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            // Turns the label toward the main camera; "f0" rounds the angle to whole degrees.
            R_Text[FZXNumber].transform.LookAt(Camera.main.transform);
            R_text[FZXNumber].text = rText.ToString("f0");

            //绘制折射角弧线
            AngleLine_F[FZXNumber] = GameObject.Find(gameObject.name + "_AngleLine_F" + FZXNumber);
            if(AngleLine_F[FZXNumber] == null) {
                AngleLine_F[FZXNumber] = Instantiate(Resources.Load("HuXian")) as GameObject;
                AngleLine_F[FZXNumber].name = gameObject.name + "_AngleLine_F" + FZXNumber;
                AngleLine_F[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            AngleLineRenderer_F[FZXNumber] = AngleLine_F[FZXNumber].GetComponent<LineRenderer>(); //用于贝塞尔曲线的渲染设置
            AngleLineRenderer_F[FZXNumber].SetVertexCount(LineSize + 1);
            controlPoints_F[0] = Pos0_F;
            controlPoints_F[1] = Pos1_F;
            controlPoints_F[2] = Pos2_F;
            Subline_F();

            //折射角文本
            F_Text[FZXNumber] = GameObject.Find(gameObject.name + "_F" + FZXNumber);
            if(F_Text[FZXNumber] == null) {
                F_Text[FZXNumber] = Instantiate(Resources.Load("TextObj_F")) as GameObject;
                F_Text[FZXNumber].name = gameObject.name + "_F" + FZXNumber;
                F_text[FZXNumber] = Lab3D.GetChildGameObjectStartsWith(F_Text[FZXNumber], "Text").GetComponent<TextMesh>();
            }
            F_Text[FZXNumber].transform.position = controlPoints_F[1];
            if(F_Text[FZXNumber].transform.parent == null) {
                F_Text[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            F_Text[FZXNumber].transform.LookAt(Camera.main.transform);
            F_text[FZXNumber].text = fText.ToString("f0");

            //绘制法线
            NormalLine[FZXNumber] = GameObject.Find(gameObject.name + "_XFX" + FZXNumber);
            if(NormalLine[FZXNumber] == null) {
                NormalLine[FZXNumber] = Instantiate(Resources.Load("FXL_Prefab")) as GameObject;
                NormalLine[FZXNumber].name = gameObject.name + "_XFX" + FZXNumber;
                NormalLine[FZXNumber].transform.SetParent(ParentGamobj.transform);
            }
            NormalLine[FZXNumber].transform.position = hit.point;
            // Points the normal line from the hit point toward the outward point Pos0_R, with a
            // long z scale.
            NormalLine[FZXNumber].transform.LookAt(Pos0_R);
            NormalLine[FZXNumber].transform.localScale = new Vector3(0.1f, 0.1f, 15);

            //生成新方向射线
            ray = new Ray(Ray_star, inDirection);
            //实例化激光克隆体
            JiGuangClone[JiGuangNumber] = GameObject.Find(gameObject.name + "_JG" + JiGuangNumber);
            if(JiGuangClone[JiGuangNumber] == null) {
                JiGuangClone[JiGuangNumber] = Instantiate(Resources.Load("JiGuang_R")) as GameObject;
                //给克隆体取名字
                JiGuangClone[JiGuangNumber].name = gameObject.name + "_JG" + JiGuangNumber;
                //使其成为该激光物体的子集
                JiGuangClone[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
            }
            JiGuangClone[JiGuangNumber].transform.position = Hit_Point;
            //放射方向
            JiGuangClone[JiGuangNumber].transform.LookAt(ray.GetPoint(1));
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
            // Keeps the loop going for one more segment.
            nReflections++;
        }
    }
    //第二阶贝塞尔曲线，计算出该点的向量
    private Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2){
        float oneMinusT = 1f - t;
        float tSquared = t * t;
        return oneMinusT * oneMinusT * p0 + 2f * oneMinusT * t * p1 + tSquared * p2;
    }
    //绘制入射角弧线
    private void Subline_R(){
        // Writes 21 points with t = 0, 0.05, …, 1 into the renderer at FZXNumber, so it must run
        // after FZXNumber is advanced for this face.
        for(int i = 0; i <= LineSize; i++){
            //计算线段的每一个点的位置
            float t = (float)i / LineSize;
            Vector3 point = CalculateCubicBezierPoint(t, controlPoints_R[0], controlPoints_R[1], controlPoints_R[2]);
            //设置每个点
            AngleLineRenderer_R[FZXNumber].SetPosition(i, point);
        }
    }
    //绘制折射角弧线
    private void Subline_F(){
        for(int i = 0; i <= LineSize; i++){
            float t = (float)i / LineSize;
            Vector3 point = CalculateCubicBezierPoint(t, controlPoints_F[0], controlPoints_F[1], controlPoints_F[2]);
            AngleLineRenderer_F[FZXNumber].SetPosition(i, point);
        }
    }
    //检测激光碰撞，并销毁多余的激光、法线、弧线和文本
    public void RayDetection() {
        // The main beam follows this object's forward axis; the masked layers are rebuilt every
        // frame.
        ray = new Ray(gameObject.transform.position, gameObject.transform.forward);
        Mask = 1 << LayerMask.NameToLayer("MaskLayer1") | 1 << LayerMask.NameToLayer("MaskLayer2") | 1 << LayerMask.NameToLayer("MaskLayer3");
        //重置标号
        JiGuangNumber = 0;
        FZXNumber = 0;
        // A hit on a face starts tracing; any other hit only trims the main beam; a miss draws it
        // at 1000.
        if(Physics.Raycast(ray, out hit, 1000, ~Mask)) {
            if(hit.collider.name == "Front" ||
                hit.collider.name == "Back" ||
                hit.collider.name == "Left" ||
                hit.collider.name == "Right" ||
                hit.collider.name == "Top") {
                // The face's parent must carry ZheSheLv_S, whose N is the refractive index.
                ObjZheSheLv_S = hit.collider.gameObject.transform.parent.gameObject.GetComponent<ZheSheLv_S>();
                N = ObjZheSheLv_S.N;
                ZheSheLine(N, gameObject.transform.position);
            } else {
                //求碰撞距离
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        } else {
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000f);
        }
        //记录出现过的最大激光数目与法线数目
        if(JiGuangNumberEnd < JiGuangNumber) {
            JiGuangNumberEnd = JiGuangNumber;
        }
        if(FZXNumberEnd < FZXNumber) {
            FZXNumberEnd = FZXNumber;
        }
        //销毁多余的激光
        for(int i = JiGuangNumberEnd; i > JiGuangNumber; i--) {
            Destroy(JiGuangClone[i]);
        }
        // When FZXBool is on, only the helpers beyond this frame's count are removed.
        if(FZXBool) {
            //销毁本次未用到的弧线、法线和文本
            for(int i = FZXNumberEnd; i > FZXNumber; i--) {
                Destroy(AngleLine_R[i]);
            }
            for(int i = FZXNumberEnd; i > FZXNumber; i--) {
                Destroy(AngleLine_F[i]);
            }
            for(int i = FZXNumberEnd; i > FZXNumber; i--) {
                Destroy(NormalLine[i]);
            }
            for(int i = FZXNumberEnd; i > FZXNumber; i--) {
                Destroy(R_Text[i]);
            }
            for(int i = FZXNumberEnd; i > FZXNumber; i--) {
                Destroy(F_Text[i]);
            }
        } else {
            //关闭时销毁所有弧线、法线和文本
            for(int i = FZXNumberEnd; i > 0; i--) {
                Destroy(AngleLine_R[i]);
            }
            for(int i = FZXNumberEnd; i > 0; i--) {
                Destroy(AngleLine_F[i]);
            }
            for(int i = FZXNumberEnd; i > 0; i--) {
                Destroy(NormalLine[i]);
            }
            for(int i = FZXNumberEnd; i > 0; i--) {
                Destroy(R_Text[i]);
            }
            for(int i = FZXNumberEnd; i > 0; i--) {
                Destroy(F_Text[i]);
            }
        }
    }

    //设置反射和折射的开关
    public void FZXOFF_ON() {
        // Takes effect on the next RayDetection.
        FZXBool = !FZXBool;
    }
}
