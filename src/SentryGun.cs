using UnityEngine;

/// <summary>
/// Turret that turns toward m_target and fires when the target is in range and within
/// shootAngleDistance degrees of where the turret faces.
/// </summary>
public class SentryGun : MonoBehaviour 
{
	public float attackRange = 30;
	public float shootAngleDistance = 10;
	public Transform m_target;
	public float m_rotationSpeed = 2.0f;
	public GameObject m_firingTip;
	public GameObject m_projectile;
	public float m_fireSpeed = 100.0f;
	private float m_reloadTime = 1.0f;
	public float m_reloadTimeMax = 1.0f;
	public bool m_mustSeeTarget = true;
	private bool m_reload = false;
	
	public GameObject m_pfxFire;
	
	private GameObject m_constantObj;
			
	void Awake()
	{
		m_constantObj = GameObject.FindWithTag("ConstantObj");
		m_reloadTime = m_reloadTimeMax;
	}
	
	void Start()
	{
		if (m_target == null && GameObject.FindWithTag ("Player")) 
		{
			m_target = GameObject.FindWithTag ("Player").transform;
		}
	}
	
	void Update() 
	{	
		if(m_target == null)
		{
			return;
		}
		
		// While reloading, only the countdown runs. It resets to m_reloadTimeMax once it drops
		// below zero, so at most one shot per m_reloadTimeMax seconds.
		if(m_reload)
		{
			m_reloadTime -= Time.deltaTime;
			if(m_reloadTime < 0.0f)
			{
				m_reload = false;
				m_reloadTime = m_reloadTimeMax;
			}
			else
			{
				return;
			}
		}

		if(m_mustSeeTarget)
		{
			if(CanSeeTarget() == false)
			{
				return;
			}
		}
		else if(Vector3.Distance(transform.position, m_target.position) > attackRange) 
		{
			return;
		}
        
		// rotate turret
		Vector3 targetPosition = m_target.position;
		Quaternion rotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);		
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * m_rotationSpeed);

        Vector3 fwd = transform.TransformDirection(Vector3.forward);

		Vector3 targetDir = m_target.position - transform.position;

		// Fires only after the slerp brings the facing within the angle. The impulse follows the
		// true target direction, not the turret facing.
		if(Vector3.Angle(fwd, targetDir) < shootAngleDistance)
		{			
			// fire
			Fire(targetDir);	
		}	
	}
	
	bool CanSeeTarget() 
	{
		if(Vector3.Distance(transform.position, m_target.position) > attackRange) 
		{
			return false;
		}
		
		RaycastHit hit;
		
		// Line of sight holds only if the first collider hit belongs to the target's own
		// transform.
		if (Physics.Linecast(transform.position, m_target.position, out hit))
		{
			return hit.transform == m_target;
		}
		else
		{
			print(Physics.Linecast(transform.position, m_target.position, out hit));
		}
		return false;
	}
	
	void Fire(Vector3 a_targetDir)
	{
		if(m_projectile && m_firingTip)
		{						
			GameObject bullet = Instantiate (
					m_projectile, 
					m_firingTip.transform.position, 
					m_projectile.transform.rotation) as GameObject; 
			
			bullet.rigidbody.AddForce(a_targetDir.normalized * m_fireSpeed, ForceMode.Impulse);
			
			m_reload = true;

			if(m_pfxFire)
			{
				Instantiate(
					m_pfxFire, 
					m_firingTip.transform.position, 
					m_pfxFire.transform.rotation);
			}
			
			if(m_constantObj)
			{
				m_constantObj.GetComponent<ConstantObj>().PlaySoundEffectCannon();
			}
		}
	}
	
	void OnDrawGizmos()
	{
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, attackRange);
	}
}
