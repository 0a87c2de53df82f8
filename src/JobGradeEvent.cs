/*
 * Tags a toggle with the job or grade value that JobPanel reads when it changes.
 */
using UnityEngine;

public class JobGradeEvent : MonoBehaviour
{
    public JobGradeEnum JobGradeType;
    public enum JobGradeEnum { 学生, 教师,初一,初二,初三,高一,高二,高三,empty}
}
