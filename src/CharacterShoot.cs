using UnityEngine;

public class CharacterShoot : MonoBehaviour {
  #region Variables
  public Rigidbody2D gun1;
  public Transform shootPos1;
  public ParticleSystem shootGas;
  public GameObject missile;
  public GameObject tapPosition;

  public float recoil = 100f;

  public GameObject gift;
  public int bulletsFired = 0;

  int shootingType;
  int missileNumber;
  int shootCount;
  bool canShoot = true;
  #endregion

  // Check for tap or key presses once a frame; none while paused
  void Update() {
    if (Time.timeScale == 0)
      return;
    //Tap for desktop
    if (Input.GetKeyDown(KeyCode.F))
      ShootingNum(shootingType);
    //Check if is touching screen
    if (Input.touchCount <= 0)
      return;

    //Check for a single tap on screen
    for (int i = 0; i < Input.touchCount; i++) {
      Touch touch = Input.GetTouch(i);
      if (touch.phase == TouchPhase.Began) {
        Vector2 position = touch.position;
        //Get touch position
        Vector3 turretPos = Camera.main.ScreenToWorldPoint(position) +
                            Vector3.forward * 10F;

        // Create object in touch position
        Instantiate(tapPosition, turretPos, Quaternion.identity);

        //Shoot if tapping right side
        if (position.x > Screen.width / 2)
          ShootingNum(shootingType);
        // Ends the loop, so only the first touch that began in this frame is handled.
        i = Input.touchCount;
      }
    }
  }

  void Shoot(Vector3 pos) {
    if (!canShoot)
      return;

    Instantiate(missile, pos, gun1.transform.rotation);
    shootCount--;

    // The count is set per volley before firing, so every missile of a volley passes the check;
    // missiles of a volley within the next 0.05 s are skipped.
    if (shootCount == 0) {
      canShoot = false;
      Invoke("CanShoot", 0.05f);
    }
  }

  void CanShoot() {
    canShoot = true;
  }

  void ShootingNum(int shootingType) {
    switch (shootingType) {
      case 0:
        shootCount = 1;
        Shoot(shootPos1.position);
        break;

      case 1:
        shootCount = 2;
        Shoot(shootPos1.position + (Vector3.up * 2.5f));
        Shoot(shootPos1.position + (Vector3.up * -2.5f));
        break;

      default:
        shootCount = 3;
        Shoot(shootPos1.position + (Vector3.up * 5f));
        Shoot(shootPos1.position);
        Shoot(shootPos1.position + (Vector3.up * -5f));
        break;
    }

    bulletsFired++;
    gun1.AddForce(gun1.transform.right * -1 * recoil);
    shootGas.gameObject.active = false;
    shootGas.gameObject.active = true;
  }

  #region Gift
  // If the player gets a gift, enable the gift timer and reset the shooting type after a period
  public void GiftCharacter() {
    // The integer upper bound is exclusive, so this yields 1 or 2; 2 falls to the triple shot.
    shootingType = Random.Range(1, 3);
    gift.SetActive(true);
    gift.GetComponent<Timer>().StartTimer();
    // A new gift runs its own 15 s, so an earlier gift's reset is dropped.
    CancelInvoke("ResetGift");
    Invoke("ResetGift", 15);
  }

  void ResetGift() {
    shootingType = 0;
    missileNumber = 0;
  }
  #endregion
}
