/*
 * Callback signature that receives a user, a provider and an exception from social login calls.
 */
using System;
using KiiCorp.Cloud.Storage;
using KiiCorp.Cloud.Storage.Connector;
using UnityEngine;

namespace KiiCorp.Cloud.Storage.Connector
{
public delegate void KiiSocialCallback(KiiUser user, Provider provider, Exception exception);
}
