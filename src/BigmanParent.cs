using UnityEngine;

/// <summary>
/// Walks wayPoints once and sets its walk animation from the heading of each new segment. It moves
/// only while activeMove and ismove are both false.
/// </summary>
public class BigmanParent : MonoBehaviour
{
    public Transform[] wayPoints; // chứa các điểm bên trong đường đi
    Transform currentWayPoint;
    public float Speed; // tốc độ di chuyển của đối tượng
    public float minDistance; // tham số kiểm tra xem đã đến npc waypoint chưa
    int currentIndex;
    public bool ismove;
    public bool activeMove;

    int saveanim;
    Animator anim_soldier;
    public GameObject HealthBarParent;
    public GameObject FillHealthBar;
    public GameObject Bigman;

    void Start()
    {
        Initialization();
    }

    /// <summary>
    /// khởi tạo các giá trị ban đầu
    /// </summary>
    void Initialization()
    {
        // wayPoints needs at least one element.
        currentWayPoint = wayPoints[0];
        currentIndex = 0;
        // Overwrites whatever minDistance was set in the inspector.
        minDistance = 0.01f;
        anim_soldier = Bigman.GetComponent<Animator>();
    }

    /// <summary>
    /// gọi hàm di chuyển liên tục và ktra xem đã chạm tới điểm waypoint chưa
    /// </summary>
    void Update()
    {
        if (!activeMove)
        {
            BigmanMoveWayPoint();
        }
    }
    void TestAnim()
    {
        if (Input.GetKey(KeyCode.A))
        {
            SetAnimSoldierLeft();
        }
        if (Input.GetKey(KeyCode.D))
        {
            SetAnimSoldierRight();
        }
        if (Input.GetKey(KeyCode.W))
        {
            SetAnimSoldierFireLeft();
        }
        if (Input.GetKey(KeyCode.Z))
        {
            SetAnimSoldierFireRight();
        }
        if (Input.GetKey(KeyCode.O))
        {
            SetAnimSoldierDead();
        }
    }

    /// <summary> cập nhật vi trí theo chiều hướng mong đợi </summary>
    void BigmanMoveToward()
    {
        Vector3 dir = currentWayPoint.transform.position - gameObject.transform.position;
        // Zeroing z keeps movement in the 2D plane.
        dir.z = 0;
        Vector3 pos = dir.normalized * Mathf.Clamp(Time.deltaTime * Speed, 0, dir.magnitude);
        pos.z = 0;
        transform.position += pos;
    }

    /// <summary>cập nhật nếu đạt tới vị trí waypoint cuối thì dừng, hoặc kiểm tra nếu khoảng cách 
    /// đến điểm waypoint nhỏ hơn minDistance thì sẽ tiến tới chỉ số tiếp theo </summary>
    void BigmanMoveWayPoint()
    {

        if (!ismove)
        {
            BigmanMoveToward();
        }
        // Distance includes z, which never changes, so waypoints must share the object's z or they
        // are never reached. A frame step never goes past the waypoint, so it lands inside the
        // arrival window whatever the speed.
        if (Vector3.Distance(currentWayPoint.transform.position, transform.position) < minDistance)
        {
            // Called before the increment, so it compares the reached waypoint with the next one,
            // which gives the upcoming segment's heading.
            ChangeDirection();
            currentIndex++;
            if (currentIndex > wayPoints.Length - 1)
            {
                currentIndex = 0;
                // After the last waypoint, ismove stops movement. The index wraps to 0, but the
                // object stays where it is.
                ismove = true;
                
            }
            currentWayPoint = wayPoints[currentIndex];
        }
    }

    /// <summary>
    /// ktr x,y của thiết lập danh sách các waypoint hiện tại với x,y của chỉ số periodic waypoint+1
    /// </summary>
    void ChangeDirection()
    {
        // The last waypoint has no next point, so the animation is left as it was.
        if (currentIndex < wayPoints.Length - 1)
        {
            Vector3 currentPos = wayPoints[currentIndex].position;
            Vector3 nextPos = wayPoints[currentIndex + 1].position;
            // The larger axis difference wins. For example, (0,0) to (3,1) is Right and (0,0) to
            // (1,-3) is Down. Ties take the vertical branch.
            if (Mathf.Abs(nextPos.x - currentPos.x) > Mathf.Abs(nextPos.y - currentPos.y))
            {
                if (nextPos.x > currentPos.x)
                {
                    SetAnimSoldierRight();//Phải
                    // saveanim codes: 1 right, 2 left, 3 up, 4 down.
                    saveanim = 1;
                }
                else
                {
                    SetAnimSoldierLeft();//Trái
                    saveanim = 2;
                }



            }
            else
            {
                if (nextPos.y > currentPos.y)
                {
                    SetAnimSoldierUp();//Lên

                    saveanim = 3;

                }
                else
                {
                    SetAnimSoldierDown();  // Xuống
                    saveanim = 4;
                }
            }
        }

    }

    /// <summary>
    /// Each setter clears every other bool so at most one is true. Up and Down clear all of them,
    /// leaving the controller's default state.
    /// </summary>
    void SetAnimSoldierDown()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }
    void SetAnimSoldierUp()
    {

        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }
    void SetAnimSoldierLeft()
    {

        anim_soldier.SetBool("soldierleft", true);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }
    void SetAnimSoldierRight()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", true);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }
    public void SetAnimSoldierDead()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierdead", true);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", false);
    }
    void SetAnimSoldierFireLeft()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", true);
        anim_soldier.SetBool("soldierfireright", false);
    }
    void SetAnimSoldierFireRight()
    {
        anim_soldier.SetBool("soldierleft", false);
        anim_soldier.SetBool("soldierright", false);
        anim_soldier.SetBool("soldierdead", false);
        anim_soldier.SetBool("soldierfireleft", false);
        anim_soldier.SetBool("soldierfireright", true);
    }
}
