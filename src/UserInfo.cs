/*
 * Holds one user's name and score, both kept as strings.
 */
using UnityEngine;

public class UserInfo
{
		public string userName;
		public string userScore;
}
